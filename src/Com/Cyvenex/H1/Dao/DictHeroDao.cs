/*
 * Loads hero definitions from the Dict_Hero table into DictHero objects: base stats, names, voice
 * and resource names, battle position data and a visibility flag. GetModel fetches one hero by
 * HeroId, and GetList fetches several with optional WHERE and ORDER BY text. Both first look in
 * CacheManager under a key built from their arguments and return what is stored there. On a miss
 * they query through SqliteGate, convert rows with GenerateModel, release the reader and cache the
 * result, so repeated calls with the same arguments reuse one stored object.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeroDao
{
	/// <summary>
	/// Serves as the cache-key prefix; the SQL names Dict_Hero directly.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHero";
	
	/// <summary>
	/// Builds a DictHero from the current row by column name; both queries list the same
	/// twenty-seven columns, so every name read here is selected. Stats such as DefaultSTR,
	/// DefaultHP, Height and Speed are read as doubles, ids and counts as integers.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHero GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHero model = new Com.Cyvenex.H1.DbModel.DictHero();
		model.HeroId = Reader.GetInteger("HeroId");
		model.HeroName = Reader.GetString("HeroName");
		model.HeroSex = Reader.GetString("HeroSex");
		model.CareerId = Reader.GetInteger("CareerId");
		model.DefaultStarId = Reader.GetInteger("DefaultStarId");
		model.DefaultSTR = Reader.GetDouble("DefaultSTR");
		model.DefaultAGI = Reader.GetDouble("DefaultAGI");
		model.DefaultINT = Reader.GetDouble("DefaultINT");
		model.DefaultPhyATK = Reader.GetDouble("DefaultPhyATK");
		model.DefaultMagATK = Reader.GetDouble("DefaultMagATK");
		model.DefaultPhyDEF = Reader.GetDouble("DefaultPhyDEF");
		model.DefaultMagDEF = Reader.GetDouble("DefaultMagDEF");
		model.DefaultHP = Reader.GetDouble("DefaultHP");
		model.DefaultPhyCrit = Reader.GetDouble("DefaultPhyCrit");
		model.StarGoodsId = Reader.GetInteger("StarGoodsId");
		model.GoldNum = Reader.GetInteger("GoldNum");
		model.HeroDesc = Reader.GetString("HeroDesc");
		model.Voiceover = Reader.GetString("Voiceover");
		model.BattlePos = Reader.GetInteger("BattlePos");
		model.BattlePosWeight = Reader.GetInteger("BattlePosWeight");
		model.Height = Reader.GetDouble("Height");
		model.Speed = Reader.GetDouble("Speed");
		model.HalfWidth = Reader.GetDouble("HalfWidth");
		// The flag is true only when the stored integer equals 1; a value of 0, 2 or any other
		// number gives false.
		model.IsShow = Reader.GetInteger("IsShow")==1;
		model.ResourceName = Reader.GetString("ResourceName");
		model.TypeClassId = Reader.GetInteger("TypeClassId");
		model.DeadVoiceName = Reader.GetString("DeadVoiceName");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHero GetModel(int HeroId)
	{
		// HeroId 101 gives the key DictHero_101.
		string key = TABLE_NAME + "_" + HeroId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// A key holding null, stored after a lookup that found no hero, returns null without
			// another query.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHero)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHero model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HeroId,HeroName,HeroSex,CareerId,DefaultStarId,DefaultSTR,DefaultAGI,DefaultINT,DefaultPhyATK,DefaultMagATK,DefaultPhyDEF,DefaultMagDEF,DefaultHP,DefaultPhyCrit,StarGoodsId,GoldNum,HeroDesc,Voiceover,BattlePos,BattlePosWeight,Height,Speed,HalfWidth,IsShow,ResourceName,TypeClassId,DeadVoiceName FROM Dict_Hero WHERE HeroId=" + HeroId);
		
		// Only the first returned row is mapped; when the id is absent, model remains null and
		// that null is cached.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHero> GetList(string strWhere, string strOrder)
	{
		// With strWhere CareerId=2 and strOrder HeroId the key is DictHero_CareerId=2_HeroId; a
		// null or empty argument contributes nothing.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHero>)CacheManager.Get(key);
		
		// Same column list as GetModel, so GenerateModel can read every field for each row.
		string strSQL = "SELECT HeroId,HeroName,HeroSex,CareerId,DefaultStarId,DefaultSTR,DefaultAGI,DefaultINT,DefaultPhyATK,DefaultMagATK,DefaultPhyDEF,DefaultMagDEF,DefaultHP,DefaultPhyCrit,StarGoodsId,GoldNum,HeroDesc,Voiceover,BattlePos,BattlePosWeight,Height,Speed,HalfWidth,IsShow,ResourceName,TypeClassId,DeadVoiceName FROM Dict_Hero";
		
		// For the example above the query ends WHERE CareerId=2 ORDER BY HeroId; both fragments
		// are appended without change.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHero> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHero>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHero model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// Stored even when empty, so a filter that matches no hero returns the cached empty list
		// next time.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
