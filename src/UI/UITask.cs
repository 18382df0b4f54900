/*
 * Builds the UI's view of a player task from its task row, its state and the reward and target
 * tables, and asks the server for the task list. SetData fills the fields from one DictTask and
 * filters the reward and target lists to that task's id. It also sums the matching targets' counts
 * into TotalProgress. OnAskTaskList converts the reply, stores the tasks in StaticData and posts a
 * change message. GetPlayerTaskByTaskId then looks tasks up in StaticData.openTasks.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;
using NetWork.Layer;

namespace UI
{
    /// <summary>
    /// These values match the State numbers stored on a task; SetData compares State with Award.
    /// </summary>
    public enum TaskStates
    {
        UnFinish = 0,
        Finish = 1,
        Award = 2,
        FlagOfMission = 3
    }

    public class UITask
    {
        public static UITask PreviousFinishedTask;

        public int QuestID;
        public string ModelID;
        public string ModelContent;
        public int Progress;
        public int TotalProgress;
        public int State;
        public List<DictTaskReward> TaskReward = new List<DictTaskReward>();

        public int cow { get { return QuestID; } set { QuestID = value; } }
        public string coz { get { return ModelID; } set { ModelID = value; } }
        public string cpa { get { return ModelContent; } set { ModelContent = value; } }
        public int coy;
        public int ࡶ;
        public bool cox;
        public List<DictTaskReward> cpe { get { return TaskReward; } set { TaskReward = value; } }
        public List<DictTaskTarget> cpf;

        public int state { get { return State; } set { State = value; } }
        public int TaskState { get { return State; } set { State = value; } }

        public void SetData(Com.Cyvenex.H1.DbModel.InstPlayerTask data, DictTask task, List<DictTaskReward> rewards, List<DictTaskTarget> targets)
        {
            QuestID = task.TaskId;
            ModelID = task.JobText;
            ModelContent = task.JobDisZh;
            Progress = data.Progress;
            State = data.State;
            TaskReward = rewards.FindAll(r => r.TaskId == task.TaskId);
            coy = task.TTId;
            // A missing JobLv is read as 0.
            ࡶ = task.JobLv ?? 0;
            // cox is true for every state except Award (2).
            cox = State != (int)TaskStates.Award;
            cpf = targets.FindAll(t => t.TaskId == task.TaskId);
            // The total is reset first so that a second SetData call does not add onto the
            // previous total; for example, two targets of 3 and 5 for this task give 8, and
            // targets of other tasks are skipped.
            TotalProgress = 0;
            foreach (DictTaskTarget target in targets)
            {
                if (target.TaskId == task.TaskId)
                {
                    TotalProgress += target.TargetNum;
                }
            }
        }

        public static UITask GetPlayerTaskByTaskId(int taskId)
        {
            // Returns null when the id has no open task; checking ContainsKey first avoids the
            // KeyNotFoundException the indexer would throw.
            if (StaticData.openTasks.ContainsKey(taskId))
            {
                return StaticData.openTasks[taskId];
            }
            return null;
        }

        public static void AskTaskList(object data)
        {
            NetManager.Instance.SendHttp(10050, new CSAskTaskList(), OnAskTaskList, false);
        }

        static void OnAskTaskList(Packet packet, bool success)
        {
            // On failure nothing is stored and no message is posted.
            if (!success)
            {
                return;
            }
            SCAskTaskList reply = (SCAskTaskList)packet.csb;
            StaticData.InitPlayerTasks(Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerTasks(reply.playerTask));
            // The message is posted only after the tasks are stored, so listeners read the new
            // list.
            DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 4);
        }
    }
}
