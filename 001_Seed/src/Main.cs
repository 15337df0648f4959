/*
 * Forwards Unity's lifecycle callbacks on one persistent GameObject to the Seed.App singleton,
 * wrapping each call in try/catch so exceptions are logged as warnings instead of escaping. Awake
 * must run first: it empties the log file, publishes Instance, registers logging, creates the App
 * and keeps the object alive across scene loads. Start, the three update callbacks, OnGUI, pause
 * and destroy then call the App if it exists. BeginPostLog decides whether to start the PostLog
 * coroutine, which reads the log file as XML and sends it as a multipart form.
 */
using UnityEngine;
using System.Collections;
using Seed;
using System;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;

class Main : MonoBehaviour
{
    #region Defines

    /// <summary>
    /// Awake forces this to false. When true, an Update exception is also passed to
    /// CommonDialogFrame.ClientMessage.
    /// </summary>
    public bool IsDebug;
    /// <summary>
    /// BeginPostLog sets this whether or not an upload started, and OnApplicationPause unregisters
    /// the log only once it is true.
    /// </summary>
    public bool HasCheckLog;
    public bool showResDownLoadLog;
    /// <summary>
    /// Assigned in Awake. Being static, the last Main to wake is the one every caller sees.
    /// </summary>
    public static Main Instance = null;
    public static List<GameObject> UnDestoryedObjects = new List<GameObject>();
    public bool IsRenderOnGUI = true;
    /// <summary>
    /// Used as the upload target by PostLog. BeginPostLog replaces it before starting the
    /// coroutine.
    /// </summary>
    string logUrl = "http://bug.studio.example/LevelUpload.php";
    #endregion

    #region Init

    /// <summary>
    /// The steps share one try block, so a throw from any step skips the rest. For example, if
    /// App.Create throws, DontDestroyOnLoad is never reached.
    /// </summary>
    void Awake()
    {
        try
        {
            IsDebug = false;
            // The path climbs two folders above the data folder. An existing file is emptied; a
            // missing one is not created.
            string logFile = Application.dataPath + "/../../log.txt";
            if (File.Exists(logFile))
                File.WriteAllText(logFile, string.Empty);
            Instance = this;
            Seed.Log.Instance.RegisterLog();
            Seed.App.Create();
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App awake exception: " + ex.Message + " " + ex.StackTrace);
        }
    }
    void OnDestroy()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Shutdown();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App destroy exception: " + ex.Message +" "+ ex.StackTrace);
        }

    }

    #region Update

    void Start()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Start();
            else
                Debug.LogError("App instance is null");

        }
        catch (Exception ex)
        {
            Debug.LogWarning("App start exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    /// <summary>
    /// The URL is rebuilt from SysDef's server address and port only when CheckNeedPost returns
    /// true.
    /// </summary>
    public void BeginPostLog()
    {
        bool needPost = Log.Instance.CheckNeedPost();
        if (needPost)
        {
            logUrl = "http://" + SysDef.GAME_SERVER_IP + ":" + SysDef.GAME_SERVER_IP_PORT + "/studio/Upload";
            // The coroutine is started by its name as a string, so renaming PostLog breaks this
            // call without a compile error.
            StartCoroutine("PostLog");
        }
        HasCheckLog = true;
    }

    /// <summary>
    /// Returns at once if the file is missing. XmlDocument.Load throws on a file that is not
    /// well-formed XML. OuterXml re-serialises the document before it is UTF-8 encoded.
    /// </summary>
    IEnumerator PostLog()
    {
        string filePath = Log.Instance.FilePath;

        if (!File.Exists(filePath))
            yield break;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(filePath);
        byte[] logData = Encoding.UTF8.GetBytes(xmlDoc.OuterXml);

        WWWForm form = new WWWForm();
        form.AddField("action", "level upload");
        form.AddField("file", "file");
        form.AddBinaryData("file", logData, Log.Instance.FileName, "text/xml");

        WWW w = new WWW(logUrl, form);
        // Suspends the coroutine until the request finishes, whether it succeeded or failed.
        yield return w;
        // A failed request is only logged and is not retried.
        if (w.error != null)
        {
            Debug.Log(w.error);
        }
        else
        {
            Debug.Log("PostLog is ok" + w.text);
            if (w.uploadProgress == 1 && w.isDone)
            {
                Debug.Log("PostLog is Done");
            }
        }
    }

    void OnApplicationQuit()
    {
        try
        {
            Debug.Log("OnApplicationQuit");
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App quit exception: " + ex.Message + " "+ ex.StackTrace);
        }
    }

    /// <summary>
    /// Passes the flag to the App and, outside the try block, unregisters the log for either flag
    /// value once HasCheckLog is set.
    /// </summary>
    void OnApplicationPause(bool flag)
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Pause(flag);
            else
            { }
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App pause exception: " + ex.Message + " " + ex.StackTrace);
        }
        if (HasCheckLog)
            Log.Instance.UnRegisterLog();

    }

    void Update()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Update();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception ex)
        {
            // Reads the flag through the static Instance rather than through this object.
            if (Instance.IsDebug)
                CommonDialogFrame.ClientMessage(ex.Message + " \n " + ex.StackTrace);
            Debug.LogWarning("App update exception: " + ex.Message+" "+ ex.StackTrace);
        }
    }

    void FixedUpdate()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.FixedUpdate();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App fixedupdate exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    void LateUpdate()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.LateUpdate();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App lateupdate exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    void OnGUI()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.OnGUI();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception ex)
        {
            Debug.LogWarning("App ongui exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    #endregion
    #endregion
}
