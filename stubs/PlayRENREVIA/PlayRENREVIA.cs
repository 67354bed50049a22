// Stand-in for the publisher's SDK parts of PlayRENREVIA (receipt check, restore and in-app purchase through
// the publisher's licence server; Setting and Util are the game's own, in src/PlayRENREVIA). The server
// always refuses: every callback gets, on a later frame, a dictionary whose "status" is ResultType.FAIL
// (restore also gets empty lists). Calls that answer by method name (native-bridge style) go nowhere: logged.
using System.Collections.Generic;
using UnityEngine;

namespace PlayRENREVIA
{
    public delegate void PlayRENREVIADelegate(Dictionary<string, object> dic);

    public enum ResultType
    {
        SUCCESS = 0,
        FAIL = 1
    }

    /// <summary>Only named as a field type by the game.</summary>
    public class EventHandler { }

    public class Plugin : MonoBehaviour
    {
        public void ReceiptVerification(string productId, string receipt, string signature, string currency, double price, PlayRENREVIADelegate callback)
        {
            Debug.Log("PlayRENREVIA: receipt check of " + productId + " refused (stand-in server)");
            Refuse(callback, new Dictionary<string, object>());
        }

        internal static void Refuse(PlayRENREVIADelegate callback, Dictionary<string, object> dic)
        {
            dic["status"] = ResultType.FAIL;
            if (callback != null) Later.Run(() => callback(dic));
        }
    }

    public static class PlayRENREVIAUnity
    {
        public static void InAppPurchase(string productId, string storeProductId, string developerPayload, string extra, string callbackMethodName)
        {
            Debug.Log("PlayRENREVIA: in-app purchase of " + productId + " refused; no answer to " + callbackMethodName + " (stand-in server)");
        }

        public static void RestorePurchases(PlayRENREVIADelegate callback)
        {
            Debug.Log("PlayRENREVIA: restore refused (stand-in server)");
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["purchaseItems"] = new string[0];
            dic["prices"] = new int[0];
            dic["originalJsons"] = new string[0];
            dic["signatures"] = new string[0];
            dic["currencies"] = new string[0];
            Plugin.Refuse(callback, dic);
        }
    }

    public class PlayRENREVIAPluginBridge
    {
        static PlayRENREVIAPluginBridge s_Instance;

        public static PlayRENREVIAPluginBridge GetInstance()
        {
            if (s_Instance == null) s_Instance = new PlayRENREVIAPluginBridge();
            return s_Instance;
        }

        public void HoldReceiptCheck(string productId, string originalJson, string signature, string currency, float price, string callbackMethodName)
        {
            Debug.Log("PlayRENREVIA: receipt check of " + productId + " refused; no answer to " + callbackMethodName + " (stand-in server)");
        }
    }
}
