/*
 * Immutable pair of an error message and a numeric code, set once in the constructor and read
 * through properties.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Error{
	string errorStr;
	int errorCode;
	
	public Error(string errorStr, int errorCode){
		this.errorStr = errorStr;
		this.errorCode = errorCode;
	}

	public string ErrorStr{
		get{
			return errorStr;
		}
	}

	public int ErrorCode{
		get{
			return errorCode;
		}
	}
}
