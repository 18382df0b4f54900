/*
 * Each frame it reads the server hour. From 12:00 to 13:59 it moves task 10 from state 0 to 1, and
 * from 18:00 to 19:59 it does the same for task 11.
 */
using Com.Cyvenex.H1;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication.DbModel;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// 聊天玩法计时器 （检测是否在活跃时间，12点～14点，18点～20点）
	/// </summary>
	public class StateTick : MonoBehaviour {

		public StateTick(){
			
		}


		// Update is called once per frame
		void Update () {
			
			//按钮是否变化
			bool isEvent = false;
		    
			if(ServerTimerTool.m_time.Hour >= 12 && ServerTimerTool.m_time.Hour < 14){
				
				UITask task = UITask.GetPlayerTaskByTaskId (10);
				//如果任务有效  则检测
				if(task != null)
				{
					if(task.state == 0)
					{
						task.state = 1;
						isEvent = true;
					}
				}
			}
			if(ServerTimerTool.m_time.Hour >= 18 && ServerTimerTool.m_time.Hour < 20){
				UITask task = UITask.GetPlayerTaskByTaskId (11);
				//如果任务有效  则检测
				if(task != null)
				{
					if(task.state == 0)
					{
						task.state = 1;
						isEvent = true;
					}
				}
			}


			// The message is sent only on a 0-to-1 change, so it goes out once per window and not
			// every frame.
			if(isEvent) {
				DataMessageTool.AddMessage (DataMessage.TAG_CHANGE, 4);
			}
		}
	}
}
