using UnityEngine;
using NetWork.Layer;

/// <summary>
/// The game server connection: one HTTPManager whose replies this behaviour hands out each frame.
/// It is made on first use on an object that survives scene loads.
/// </summary>
public class NetManager : MonoBehaviour
{
	private static NetManager s_instance;
	public static NetManager ࡂ { get { return Instance; } }

	public string csq { get { return StaticData.userData.PId.ToString(); } }

	private readonly HTTPManager m_http = new HTTPManager();
	private string m_serverUrl;

	public static NetManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("NetManager");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<NetManager>();
			}
			return s_instance;
		}
	}

	public static NetManager instance { get { return Instance; } }
	public static NetManager httpInstance { get { return Instance; } }
	public static NetManager kController { get { return Instance; } }
	public static NetManager mNetwork { get { return Instance; } }

	/// <summary>
	/// Sends to the address set by ReconnectHttp, else to StaticData.serverUrl. False when no
	/// address is set.
	/// </summary>
	public bool SendHttp(int code, object msg, HttpHandler handler, bool showWait = true)
	{
		m_http.SetServerUrl(m_serverUrl ?? StaticData.serverUrl);
		return m_http.Send(code, msg, handler);
	}

	public void ReconnectHttp(string url)
	{
		m_serverUrl = url;
	}

	void Update()
	{
		m_http.OrderTick();
	}
}
