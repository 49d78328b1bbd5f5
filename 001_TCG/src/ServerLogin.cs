/*
 * Shows one server entry: Awake caches the name label, and SetServerMessage stores the server
 * data, copies its IP, parses its port and shows its name.
 */
using System;
using UnityEngine;

public class ServerLogin : MonoBehaviour
{
	[HideInInspector]
	public ServerData m_serverData;            //数据

	[HideInInspector]
	public string m_strIP;                     //服务器的IP

	[HideInInspector]
	public string m_strServerName;             //服务器的名字

	[HideInInspector]
	public int m_nPort;                        //服务器端口号

	[HideInInspector]
	public UILabel m_labName;                  //服务器名字

	private GameObject m_obj;
	#region 主要方法

	private void Awake()
	{
		m_obj = gameObject;
		m_labName = MGUtility.GetCompt<UILabel>(m_obj, "Label");
	}

	public void SetServerMessage(ServerData _serverData)
	{
		m_serverData = _serverData;
		m_strIP = m_serverData.m_strIP;
		// Convert.ToInt32 returns 0 for a null string and throws FormatException for text that is
		// not a number.
		m_nPort = Convert.ToInt32(m_serverData.m_strPort);
		m_labName.text = m_serverData.m_strServerName;
	}
	#endregion 主要方法
}
