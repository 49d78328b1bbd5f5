/*
 * Parse copies one server row; the numeric type is cast straight to the Type enum, so a value
 * outside 0 to 2 is kept as an unnamed enum value.
 */
using UnityEngine;

public class ServerInfo {
	public int nID;

	public enum Type {
		ALL = 0,
		ANDROID = 1,
		IOS = 2,
	}
	public Type eType;

	public string strServerName;

	public string strIp;

	public string strPort;

    public ServerInfo() { }

	public void Parse(tcgData.ServerConfig sData)
    {
		nID = sData.id;
		eType = (Type)sData.type;
		strServerName = sData.name;
		strIp = sData.ip;
		strPort = sData.port;
	}
}
