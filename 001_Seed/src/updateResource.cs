/*
 * Two sets of shared integer codes: ALTER_RES holds result states and GAMEERROR holds error
 * numbers from 10001 to 10009.
 */
using UnityEngine;
class ALTER_RES
{
    /// <summary>
    /// These are static fields, not constants, so any code can reassign them; CANCEL is 0 and ENTER
    /// is 1.
    /// </summary>
    public static int CANCEL = 0;
    public static int ERROR = -2;
    public static int WAITING = -1;
    public static int ENTER = 0x1;
}

class GAMEERROR
{
    public static int APP_CHUNK_CONFIG = 10001;
    public static int APP_LOCAL_VERSION = 10002;
    public static int APP_UPGRADE_CONFIG = 10003;
    public static int APP_UPGRADE_JSON = 10004;
    public static int ASSET_RES_INDEX = 10005;
    public static int SERVER_CHUNKCONFIG_ERROR = 10006;
    public static int SERVER_RES_INDEX_ERROR = 10007;
    public static int REQUEST_TOKEN_ERROR = 10008;
    public static int APP_CDN_URL = 10009;

}
