/// <summary>
/// Callback signatures passed between the service handlers and their callers: parameterless, with a
/// response, with a success flag and message, or with one parsed value.
/// </summary>
public delegate void CallBack();
public delegate void CallBackOnRes(ResponseInfo resInfo);
public delegate void OnServiceCallBack(bool isSuccessful, string error);
public delegate void CallBackWithMatcheData(MatchEntity matchEntity);
public delegate void CallBackWithTournamentstats(Tournamentstats tournamentstats);
public delegate void CallBackWithGLStats(GLStats gLStats);
public delegate void CallBackWithString(string str);
