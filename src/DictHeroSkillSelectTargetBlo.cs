using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;

/// <summary>
/// Declared in the global namespace, outside Com.Cyvenex.H1.Blo, unlike the other lookup classes.
/// </summary>
public class DictHeroSkillSelectTargetBlo
{
    /// <summary>
    /// 获取所有DictHeroSkillSelectTarget记录
    /// </summary>
    /// <returns></returns>
    public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillSelectTarget> GetAll(string ids)
    {
        // ids keeps only digits, commas, whitespace and minus signs before it forms the in-list.
        return (List<DictHeroSkillSelectTarget>)DictHeroSkillSelectTargetDao.GetList(
            "HSRId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
    }

    /// <summary>
    /// 获取所有DictHeroSkillSelectTarget记录
    /// </summary>
    /// <returns></returns>
    public static System.Collections.Generic.IList<Com.Cyvenex.H1.DbModel.DictHeroSkillSelectTarget> GetAll()
    {
        return DictHeroSkillSelectTargetDao.GetList(
            string.Empty, string.Empty);
    }
    /// <summary>
    /// A primary-key lookup through GetModel, not a filter string.
    /// </summary>
    public static DictHeroSkillSelectTarget GetSelectTargetById(int id)
    { 
        return DictHeroSkillSelectTargetDao.GetModel(id);
    }
}
