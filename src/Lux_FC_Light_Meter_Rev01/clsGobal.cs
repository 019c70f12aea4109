/*
 * Holds program-wide state as public static fields, with no logic of its own: text values, flags,
 * counters, readings, three-byte IDs and fixed-size byte buffers, all shared across the process
 * and writable from anywhere without locking. Fields with initializers start with those values;
 * the rest start at their type defaults (null, zero or false).
 */
using System;
using System.Windows.Forms;


namespace LEDTest
{
    class clsGobal
    {
        //General
        public static string strCurrentSPName;
        public static string strErrMessage;
        public static string strOldDescription;
        public static string strNewDescription;
        public static string strProductName;
        public static string strTemperature;
        public static string strHumidity;
        public static string strTemperatureF;
        public static string strRev = "Rev.1 2010-06-07";
        public static string strGroupInfo;
        public static string strReceive;
        public static string strPresentTime;
        
        public static byte bytStatus;
        public static byte bytLSNumber;
        public static byte bytComPortNumber;

        public static bool bConnected;
        public static bool bDebug;
        public static bool bDownloadDone;
        public static bool bSaveToFileDone;
        public static bool bUnitLux;
        public static bool bDisUnit;
        public static bool bMonitorCOM = false;
        public static bool bReceivedExtMsg = false;
        public static bool bReceivedStMsg = false;
        public static bool bTemperatureFormat = false;
        
        public static int iGroupNumber;
        public static int iOldZoneNumber;
        public static int iNewZoneNumber;
        public static int iLSValue;
        public static int iOldInterval;
        public static int iNewInterval;
        
        /// <summary>
        /// Each hex string is parsed in base 16 and narrowed to a byte, so "0xbb" gives 187 and
        /// "0x10" gives 16; the H, M and L fields come in matching sets of three.
        /// </summary>
        public static byte MyIDH = (byte)Convert.ToInt32("0xbb", 16);
        public static byte MyIDM = (byte)Convert.ToInt32("0xbb", 16);
        public static byte MyIDL = (byte)Convert.ToInt32("0x10", 16);
        public static byte ThermostatIDH = (byte)Convert.ToInt32("0xee", 16);
        public static byte ThermostatIDM = (byte)Convert.ToInt32("0xee", 16);
        public static byte ThermostatIDL = (byte)Convert.ToInt32("0x01", 16);

        /// <summary>
        /// Lengths are fixed here at 100, 50, 120 and 256 bytes, and writing past them throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static byte[] SendBuffer = new byte[100];
        public static byte[] MsgBuffer = new byte[50];
        public static byte[] ReceiveBuffer = new byte[120];
        public static byte[] bytReceiveBuffer = new byte[256];
        
        /// <summary>
        /// Holds 255 entries, indexes 0 through 254, and every entry starts false.
        /// </summary>
        public static bool[] bValidCOMPort = new bool[255];

        public static int ReceiveBufferSize = 0;
        public static int BufferGlobalSize = 0;

        public static long lStartSecond;
        public static long lEndSecond;
        public static long lCurrentSecond;
        public static long lRecordNumber;
        public static long lPCStoreNumber;

        public static float sBatteryVoltage;
        public static float sLux;
        public static float sDistance;

        public static double dTemperature;
        public static double dHumidty;
        public static double dEMC;
        public static double dTemperatureF;

        public static int iSec;
        public static int iMin;
        public static int iHour;
        public static long lInterval;
        public static bool bStartRec;
        public static bool bGetCurrentSetting;
        /// <summary>
        /// Until assigned, this is DateTime.MinValue.
        /// </summary>
        public static DateTime dtExp;
        public static bool bCheckExp = false;

    public static bool bExit = false;
        
        /// <summary>
        /// Every member is static, so an instance carries no state and none is needed to reach the
        /// fields.
        /// </summary>
        public clsGobal()
        {
        }
    }
}
