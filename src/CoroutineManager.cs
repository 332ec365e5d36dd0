using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Persistent host for coroutines started by plain classes (UnityWWW, PlayerEntity), and for
/// callbacks that run on every FixedUpdate until removed.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    static CoroutineManager _instance = null;
    public static CoroutineManager instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(CoroutineManager)) as CoroutineManager;

                if (!_instance)
                {
                    GameObject containerObj = new GameObject();
                    containerObj.name = "CoroutineManager";
                    _instance = containerObj.AddComponent(typeof(CoroutineManager)) as CoroutineManager;

                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    List<CallBack> callBacks = new List<CallBack>();

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance) Destroy(this.gameObject);
        }
    }

    internal void AddCallBack(CallBack callBack)
    {
        callBacks.Add(callBack);
    }

    internal void RemoveCallBack(CallBack callBack)
    {
        callBacks.Remove(callBack);
    }

    /// <summary>
    /// Runs over a copy, so a callback may remove itself or another; one removed during the pass
    /// is skipped.
    /// </summary>
    void FixedUpdate()
    {
        CallBack[] current = callBacks.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            if (callBacks.Contains(current[i]))
                current[i]();
        }
    }
}
