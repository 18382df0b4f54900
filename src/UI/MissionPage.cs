/*
 * Rows are cloned from the hidden template for each task in StaticData.openTasks and given the
 * click callback; reopening destroys the rows and rebuilds them. On a click, the task is looked up
 * again by the row's id, and only a task in the Finish state is sent. On success the task is
 * stored as the last finished one, the result window opens, the row is removed, and a
 * mission-status message is queued.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// The task list ("Mission"): a MissionListItem per task the player holds; a click on a finished one claims it (10048)
	/// and FinishTaskResultWindow shows its rewards.
	/// </summary>
	public class MissionPage : Page
	{
		public GameObject itemTemplate;
		public UIGrid grid;
		public FinishTaskResultWindow finishTaskResultWindow;
		private List<GameObject> rows = new List<GameObject>();

		protected override void DoOpen()
		{
			itemTemplate.SetActive(false);
			foreach (UITask task in StaticData.openTasks)
			{
				GameObject row = NGUITools.AddChild(grid.gameObject, itemTemplate);
				row.SetActive(true);
				row.name = task.QuestID.ToString();
				row.GetComponent<MissionListItem>().Init(task, OnMissionListItemClick);
				rows.Add(row);
			}
			grid.repositionNow = true;
		}

		public override void DoReopen()
		{
			// DoClose runs first because DoOpen only adds rows.
			DoClose();
			DoOpen();
		}

		protected override void DoClose()
		{
			foreach (GameObject row in rows)
			{
				Destroy(row);
			}
			rows.Clear();
		}

		void OnMissionListItemClick(GameObject go)
		{
			// Looked up by id, so a null result or any state other than Finish drops the click
			// without sending a request.
			UITask task = UITask.GetPlayerTaskByTaskId(go.GetComponent<MissionListItem>().Id);
			if (task == null || task.State != (int)TaskStates.Finish)
			{
				return;
			}
			NetManager.Instance.SendHttp(10048, new CSFinishTask { taskId = task.QuestID }, (Packet packet, bool success) =>
			{
				// On failure the row stays and can be clicked again.
				if (!success)
				{
					return;
				}
				// Set before the window is activated, so it already holds this task when the
				// window turns on.
				UITask.PreviousFinishedTask = task;
				finishTaskResultWindow.gameObject.SetActive(true);
				// go is the clicked row, and taking it out of rows keeps DoClose from destroying
				// it a second time.
				rows.Remove(go);
				Destroy(go);
				grid.repositionNow = true;
				DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS);
			});
		}
	}
}
