/*
 * Pairs a WWW result with an Error; Dispose releases the WWW and drops the error.
 */
using UnityEngine;

public class ResponseInfo
{
	WWW _www;
	Error error;

	public ResponseInfo(WWW www, Error error){
		_www = www;
		this.error = error;
	}

	public WWW www{
		get{
			return _www;
		}
	}
	
	public Error Error{
		get{
			return error;
		}
	}

	public void Dispose(){
		if(_www != null)
		{
			_www.Dispose();
		}	
		error = null;
	}
}
