/*
 * Turns rows of Dict_Hero_Skill_Projectile into DictHeroSkillProjectile objects, either one row by
 * HSPId or a list chosen by an optional SQL condition and ordering. GetModel and GetList each
 * build a cache key from CACHE_KEY_PREFIX and return what CacheManager holds for it when the key
 * exists. Otherwise they run the SELECT, map rows through GenerateModel, release the query and
 * store the outcome under that key.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkillProjectileDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkillProjectile";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkillProjectile GenerateModel(SQLiteQuery query){
		DictHeroSkillProjectile dictHeroSkillProjectile = new DictHeroSkillProjectile();
		// Reads twelve columns: HSPId, CollideNum, PTId, PCId and HSRId are integers, while the
		// speed, radius, coordinate and addition columns are doubles.
		dictHeroSkillProjectile.HSPId = query.GetInteger("HSPId");
		dictHeroSkillProjectile.Speed = query.GetDouble("Speed");
		dictHeroSkillProjectile.CollideRadius = query.GetDouble("CollideRadius");
		dictHeroSkillProjectile.CollideNum = query.GetInteger("CollideNum");
		dictHeroSkillProjectile.ProjectileDefaultX = query.GetDouble("ProjectileDefaultX");
		dictHeroSkillProjectile.ProjectileDefaultY = query.GetDouble("ProjectileDefaultY");
		dictHeroSkillProjectile.TargetX = query.GetDouble("TargetX");
		dictHeroSkillProjectile.TargetY = query.GetDouble("TargetY");
		dictHeroSkillProjectile.PTId = query.GetInteger("PTId");
		dictHeroSkillProjectile.PCId = query.GetInteger("PCId");
		dictHeroSkillProjectile.HSRId = query.GetInteger("HSRId");
		dictHeroSkillProjectile.CollideExportAddition = query.GetDouble("CollideExportAddition");
		return dictHeroSkillProjectile;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkillProjectile GetModel(int id){
		// The same id goes into both the key, e.g. "DictHeroSkillProjectile_12", and the WHERE
		// clause on HSPId, so the cache entry and the query always refer to the same row.
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkillProjectile)cache;
			} else {
				return null;
			}
		}
		DictHeroSkillProjectile dictHeroSkillProjectile = null;
		string sql = "SELECT HSPId,Speed,CollideRadius,CollideNum,ProjectileDefaultX,ProjectileDefaultY,TargetX,TargetY,PTId,PCId,HSRId,CollideExportAddition FROM Dict_Hero_Skill_Projectile WHERE HSPId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		// Only the first returned row is mapped; if no row comes back, the result stays null.
		if(query.Step()){
			dictHeroSkillProjectile = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillProjectile);
		return dictHeroSkillProjectile;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkillProjectile> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		// Key parts are added only for non-empty arguments, so passing null or "" for both reads
		// and writes the whole-table entry stored under "DictHeroSkillProjectile".
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkillProjectile>)CacheManager.Get(key);
		}

		// This select list must stay in step with GenerateModel, which reads each of these columns
		// by name.
		string sql = "SELECT HSPId,Speed,CollideRadius,CollideNum,ProjectileDefaultX,ProjectileDefaultY,TargetX,TargetY,PTId,PCId,HSRId,CollideExportAddition FROM Dict_Hero_Skill_Projectile";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkillProjectile> dictHeroSkillProjectileList = new List<DictHeroSkillProjectile>();
		while(query.Step()){
			DictHeroSkillProjectile dictHeroSkillProjectile = GenerateModel(query);
			dictHeroSkillProjectileList.Add(dictHeroSkillProjectile);
		}
		query.Release();
		query = null;
		// The list is cached after the query is released, so the next call with the same fragments
		// returns it without reading the database.
		CacheManager.Set(key, dictHeroSkillProjectileList);
		return dictHeroSkillProjectileList;
	}
	
}
}
