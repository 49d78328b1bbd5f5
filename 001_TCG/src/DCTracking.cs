/*
 * Sends an effect-point event with its string parameters to a static Android Java tracking class.
 * A null pointId is ignored. The Java map built from the dictionary is disposed after the call.
 */
using UnityEngine;
using System.Collections.Generic;

public class DCTracking
{
    static private string JAVA_CLASS = "com.dataeye.tracking.DCTracking";
    static private AndroidJavaObject task = new AndroidJavaClass(JAVA_CLASS);

	public static void setEffectPoint(string pointId,Dictionary<string,string> dictionary){
			if (pointId==null) {
				return;
			}
			using (AndroidJavaObject obj=DCEvent.dicToMap(dictionary)){
				task.CallStatic("setEffectPoint", pointId, obj);
			}
	}

}
