/*
 * Static lookups over the task tables. Each method passes a task id, task-type id or a
 * "TaskId=<id>" filter to the matching Dao and returns the row, a single field of it, or the list
 * as-is. Single rows come from a primary-key GetModel, and rewards and targets come from a
 * filtered GetList. No caching or transformation happens here; repeated lookups rely on whatever
 * the Dao layer does.
 */
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;
using System.Collections.Generic;
using System;
using UnityEngine;
namespace Com.Cyvenex.H1.Blo
{
    /// <summary>
    /// 逻辑层-任务数据
    /// </summary>
    public class DictTaskDataBlo
    {
        public DictTaskDataBlo()
        {
        }

        /// <summary>
        /// 获取任务标题
        /// </summary>
        public static string GetTaskTitleById(int Taskid)
        {
            // GetModel can yield null for an unknown id, and reading JobText then throws; this
            // handler catches that and any query failure, logs it, and returns an empty title
            // instead.
            try
            {
                 //任务表
                DictTask dt = DictTaskDao.GetModel(Taskid);
                string Target = dt.JobText;
                return Target;
            }
            catch (Exception e)
            {
                Debug.LogError("Task error: " + e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取任务描述
        /// </summary>
        public static string GetTaskDescById(int taskId)
        {
            // There is no try/catch here, so an unknown taskId reaches the caller as an exception
            // rather than an empty string.
            return DictTaskDao.GetModel(taskId).JobDisZh;
        }

        /// <summary>
        /// 获取任务等级限制
        /// </summary>
        public static int GetTaskLevelLimit(int taskId)
        {
            // JobLv is nullable and read through .Value, so the row must exist and have JobLv set,
            // or this throws.
            return DictTaskDao.GetModel(taskId).JobLv.Value;
        }

        /// <summary>
        /// 获取任务奖励
        /// </summary>
        public static List<DictTaskReward> GetTaskRewardsById(int taskId)
        {
            // For taskId 12 the filter text is "TaskId=12"; it is passed as the where argument
            // with no ordering.
            string where = "TaskId=" + taskId;
            List<DictTaskReward> list = (List<DictTaskReward>)DictTaskRewardDao.GetList(where, string.Empty);
            return list;
        }

        /// <summary>
        /// 获取任务目标
        /// </summary>
        public static List<DictTaskTarget> GetTaskTargetsById(int taskId)
        {
            // Same filter shape as the reward lookup, applied to the target table.
            string where = "TaskId=" + taskId;
            List<DictTaskTarget> list = (List<DictTaskTarget>)DictTaskTargetDao.GetList(where, string.Empty);
            return list;
        }

        /// <summary>
        /// 获取任务类型
        /// </summary>
        public static DictTaskType GetTaskTypeByTTId(int TTId)
        {
            return DictTaskTypeDao.GetModel(TTId);
        }

        /// <summary>
        /// 获取任务信息By TaskId
        /// </summary>
        public static DictTask GetDictTaskById(int taskId)
        {
            DictTask dt = DictTaskDao.GetModel(taskId);
            return dt;
        }

        /// <summary>
        /// 获取所有任务数据
        /// </summary>
        /// <returns></returns>
        public static List<DictTask> GetAll()
        {
            // Empty where and order strings ask the Dao for every row with no ordering.
            List<DictTask> list = (List<DictTask>)DictTaskDao.GetList(string.Empty, string.Empty);
            return list;
        }

        /// <summary>
        /// 获取所有任务奖励数据
        /// </summary>
        /// <returns></returns>
        public static List<DictTaskReward> GetAllTaskReward()
        {
            List<DictTaskReward> list = (List<DictTaskReward>)DictTaskRewardDao.GetList(string.Empty, string.Empty);
            return list;
        }

        /// <summary>
        /// 获取所有任务目标数据
        /// </summary>
        /// <returns></returns>
        public static List<DictTaskTarget> GetAllDictTaskTarget()
        {
            List<DictTaskTarget> list = (List<DictTaskTarget>)DictTaskTargetDao.GetList(string.Empty, string.Empty);
            return list;
        }
    }
}
