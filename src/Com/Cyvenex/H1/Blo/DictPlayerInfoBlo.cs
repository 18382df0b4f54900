/*
 * Builds random player names and resolves head-photo data from dictionary tables. GetRandomName
 * joins the CName picked by GetRandomFamilyName with the FristName picked by GetRandomFirstName.
 * The head-photo methods list the photo types, list the photos of a type, and map a photo id to a
 * resource name, following a bound hero when there is one.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictPlayerInfoBlo
    {
        /// <summary>
        /// 取得随机姓
        /// </summary>
        /// <returns></returns>
        public static string GetRandomFirstName()
        {

            List<DictFristName> dictData = (List<DictFristName>)DictFristNameDao.GetList(string.Empty, string.Empty);

            System.Random random = new Random();

            // Random.Next() is non-negative, so the modulo gives an index from 0 to Count-1; for
            // example, 17 % 5 picks index 2. An empty table makes the modulo divide by zero and
            // throw.
            return dictData[random.Next() % dictData.Count].FristName;
        }


        /// <summary>
        /// 取得随机名
        /// </summary>
        /// <returns></returns>
        public static string GetRandomFamilyName()
        {

            List<DictFamilyName> dictData = (List<DictFamilyName>)DictFamilyNameDao.GetList(string.Empty, string.Empty);

            System.Random random = new Random();

            // This picks a row the same way from DictFamilyName and returns its CName. A new
            // Random is created on each call.
            return dictData[random.Next() % dictData.Count].CName;
        }

        /// <summary>
        /// 获取名字
        /// </summary>
        /// <returns></returns>
        public static string GetRandomName()
        {
            return GetRandomFamilyName() + GetRandomFirstName();
        }

        /// <summary>
        /// 获取头像类型
        /// </summary>
        /// <returns></returns>
        public static List<DictHeadPotoType> GetAllHeadPicType() 
        {
            return (List<DictHeadPotoType>)DictHeadPotoTypeDao.GetList(string.Empty, string.Empty); 
        }

        public static List<DictHeadPoto> GetHeadPicByType(int showOrder) { 
            // The showOrder argument is matched against HPTId, and the rows are sorted by their
            // ShowOrder column.
            string strWhere =  "HPTId="+showOrder.ToString();
            string strOrder = "ShowOrder";
            return (List<DictHeadPoto>)DictHeadPotoDao.GetList(strWhere,strOrder);
        }
        public static string GetHeadPhotoResourceNameByHPId(int hpId)
        {
            try
            {

                DictHeadPoto dictModel = DictHeadPotoDao.GetModel(hpId);
                // A non-zero BindHero returns the bound hero's ResourceName through
                // DictHeroDataBlo; zero returns the photo's own ResourceName. Any exception, such
                // as BindHero holding no value, is logged and yields an empty string.
                if (dictModel.BindHero.Value != 0)
                    return DictHeroDataBlo.GetDictHeroByHeroId(dictModel.BindHero.Value).ResourceName;
                else
                    return dictModel.ResourceName;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Get Head Error: " + e);
                return string.Empty;
            }
        }
    }
}
