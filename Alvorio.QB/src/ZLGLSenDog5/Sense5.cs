/*
 * Finds attached hardware license keys through the SlmRuntime API, logs into them and checks
 * license end dates for this application's modules. The static constructor builds two lists of
 * wanted license IDs from the global settings. GetSense5Key then starts the runtime, lists the
 * devices and keeps in the shared Sense5Keys list each device that holds a wanted ID, then checks
 * their unit names through GetDWName. IsRegsvredZY, GetNum and GetDWName only read that list, so
 * they return 1 until GetSense5Key has filled it. ReadValidate joins a key login with a date read,
 * and DugeValidate turns that result into dialogs and a yes/no answer using server or local time.
 */
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic.Module;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.Biz;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoCommon.Model;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoService;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Alvorio.QB.ZLGLSenDog5
{
    public partial class Sense5
    {
        /// <summary>
        /// Native triple-DES routine used only by InitPin, which passes the key, a mode flag of 0,
        /// an output buffer, the input bytes and the input length.
        /// </summary>
        [DllImport(@"crypt.dll", EntryPoint = "TDES")]
        private static extern UInt32 TDES(byte[] key, int encrypt, byte[] output, byte[] input, int inputLen);

        /// <summary>
        /// Devices accepted by the last GetSense5Key run. It is cleared at the start of each run
        /// and read by IsRegsvredZY, GetNum and GetDWName.
        /// </summary>
        private static List<SENSE5_Key> Sense5Keys;
        /// <summary>
        /// Base64 text that InitPin turns into the runtime password. It is read only through
        /// InitPin.
        /// </summary>
        private static string strUser_Pin;

        /// <summary>
        /// Both lists are filled once by the static constructor. A device counts as matching a list
        /// when it holds at least one of that list's IDs, and an empty list matches every device.
        /// </summary>
        public static List<uint> lstZlglLicenseID;
        public static List<uint> lstLNZJZlglLicenseID;
        /// <summary>
        /// Without an argument, an LN city first makes the first listLicenseID entry with an empty
        /// ZaoJia code the current LicenseID (null if there is none). Any other city adds the
        /// current ZaoJia code instead. Both paths then add the QingBiao, AnBiao, AnBiaoSL and
        /// ChengXiKu codes that are non-empty. With any non-empty argument, whose value is
        /// otherwise ignored, only an LN city adds the first non-empty ZaoJia code; other cities
        /// get an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<uint> GetLicenseID(string licenseIDType = null)
        {
            List<uint> lst_licenseID = new List<uint>();
            if (string.IsNullOrEmpty(licenseIDType))
            {
                if (GlobalQingBiao.gPro.CityCode.StartsWith(Const.LNCODE))
                {
                    var list = GlobalQingBiao.gSet.listLicenseID.Where(s => string.IsNullOrEmpty(s.ZaoJiaServiceCode)).ToList();
                    GlobalQingBiao.gSet.LicenseID = list.Count > 0 ? list.First() : null;
                }
                else
                {
                    if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode))
                    {
                        lst_licenseID.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode));
                    }
                }

                if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode))
                {
                    lst_licenseID.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode));
                }

                if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode))
                {
                    lst_licenseID.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode));
                }

                if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode))
                {
                    lst_licenseID.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode));
                }

                if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode))
                {
                    lst_licenseID.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode));
                }
            }
            else
            {
                if (GlobalQingBiao.gPro.CityCode.StartsWith(Const.LNCODE))
                {
                    var list = GlobalQingBiao.gSet.listLicenseID.Where(s => !string.IsNullOrEmpty(s.ZaoJiaServiceCode)).ToList();
                    GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode = list.Count > 0 ? list.First().ZaoJiaServiceCode : "";
                    lst_licenseID.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode));
                }
            }


            return lst_licenseID;

        }

        /// <summary>
        /// Runs on first use of the class, so the two ID lists reflect GlobalQingBiao.gPro and gSet
        /// as they are at that moment. Because the first call can replace gSet.LicenseID for LN
        /// cities, the order of the two calls matters.
        /// </summary>
        static Sense5()
        {
            Sense5Keys = new List<SENSE5_Key>();
            strUser_Pin = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=";

            lstZlglLicenseID = GetLicenseID(null);
            lstLNZJZlglLicenseID = GetLicenseID("LNZJZlglLicenseID");
        }
        /// <summary>
        /// The decoded bytes must number at least 32. keyTmp[i] is byte i XOR byte (length-16+i),
        /// pairing the first and last 16 bytes. deskey[i] = (key[i] - i) XOR keyTmp[i % 16],
        /// keeping the low 8 bits; for example, key[5]=0x01 gives 0x01-5 = -4, and the XOR result
        /// is cut to one byte. The 32 bytes go through TDES with keyTmp, and the output is read as
        /// text, which callers then parse with StringToHex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string InitPin(object strPin)
        {
            byte[] key = Convert.FromBase64String((string)strPin);
            byte[] keyTmp = new byte[16];

            int i;
            for (i = 0; i < 16; i++)
            {
                keyTmp[i] = (byte)(key[key.Length - 16 + i] ^ key[i]);
            }

            byte[] deskey = new byte[32];

            for (i = 0; i < deskey.Length; i++)
            {
                deskey[i] = (byte)((key[i] - i) ^ keyTmp[i % 16]);
            }
            int inputLen = deskey.Length;

            byte[] output = new byte[32];

            TDES(keyTmp, 0, output, deskey, inputLen);

            return Encoding.Default.GetString(output);
        }
        /// <summary>
        /// Initializes the runtime with the derived password and version 2. It maps SLM_SUCCESS to
        /// 0 and passes every other runtime code through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 IsS5ServiceOK()
        {
            UInt32 ret;

            ST_INIT_PARAM slm_init_param = new ST_INIT_PARAM();
            slm_init_param.password = StringToHex(InitPin(strUser_Pin));
            slm_init_param.version = 2;
            ret = SlmRuntime.EPslm_init(ref slm_init_param);

            if (ret == SlmErrc.SLM_SUCCESS)
                return 0;
            else
                return ret;
        }

        /// <summary>
        /// Returns 1 if runtime initialization fails, 2 if device listing fails, 3 if a device's
        /// license IDs cannot be listed, and 4 if no device matched. Otherwise it returns
        /// GetDWName's result, where 0 means success. The callback, when given, is registered with
        /// the runtime during initialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSense5Key(callback pfn)
        {
            uint rv;
            Sense5Keys.Clear();

            ST_INIT_PARAM slm_init_param = new ST_INIT_PARAM();

            if (pfn != null)
            {
                // The flag is set only together with a callback, so a null pfn leaves both at
                // their defaults.
                slm_init_param.flag = 1;
                slm_init_param.pfn = pfn;
            }

            slm_init_param.version = 2;
            slm_init_param.password = StringToHex(InitPin(strUser_Pin));
            rv = SlmRuntime.EPslm_init(ref slm_init_param);

            if (rv != SlmRuntime.SLM_SUCCESS)
                return 1;

            IntPtr hDevListPtr = IntPtr.Zero;
            rv = SlmRuntime.EPslm_enum_device(ref hDevListPtr);
            if (rv != SlmErrc.SLM_SUCCESS)
                return 2;

            string devString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(hDevListPtr);

            // The device list is a JSON array. Each element is passed back to the runtime as text
            // to list that device's license IDs.
            JArray devJArray = (JArray)JsonConvert.DeserializeObject(devString);
            for (int i = 0; i < devJArray.Count; i++)
            {
                string devInfo = devJArray[i].ToString();

                IntPtr lstLicenseIDtr = IntPtr.Zero;
                rv = SlmRuntime.EPslm_enum_license_id(devInfo, ref lstLicenseIDtr);
                if (rv != SlmRuntime.SLM_SUCCESS)
                    return 3;

                List<uint> lstLicenseID = GetLicenseIDlist(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(lstLicenseIDtr));

                bool bZlgl = true;
                // Example: with wanted IDs {10, 20} and device IDs {20, 30}, one wanted ID is
                // missing, and 1 is not 2, so bZlgl stays true. Only when every wanted ID is
                // absent does the flag turn false.
                if (lstZlglLicenseID.Count > 0)
                {
                    int unContantCnt = 0;
                    lstZlglLicenseID.ForEach(s =>
                    {
                        if (!lstLicenseID.Contains(s))
                            unContantCnt++;
                    });
                    if (unContantCnt == lstZlglLicenseID.Count)
                        bZlgl = false;
                }

                bool bLNZJ = true;
                if (lstLNZJZlglLicenseID.Count > 0)
                {
                    int unContantCnt = 0;
                    lstLNZJZlglLicenseID.ForEach(s =>
                    {
                        if (!lstLicenseID.Contains(s))
                            unContantCnt++;
                    });
                    if (unContantCnt == lstLNZJZlglLicenseID.Count)
                        bLNZJ = false;
                }

                // A device is kept if it matches either list. With both lists empty, every device
                // is kept.
                if (bZlgl || bLNZJ)
                {
                    string sn = devJArray[i].SelectToken("m_strSN").ToString();
                    string shellnum = devJArray[i].SelectToken(ConstString.CONSTANT_STR_A_9A0E1388).SelectToken(ConstString.CONSTANT_STR_A_F30AE6F3).ToString();
                    // The serial text is turned into raw bytes here because LogInKey needs the
                    // serial in byte form.
                    byte[] keyNum = StringToHex(sn);

                    SENSE5_Key temp = new SENSE5_Key();
                    temp.KeyGuid = sn;
                    temp.KeyShellnum = shellnum;
                    temp.KeyNum = keyNum;
                    temp.lstLicenseID = lstLicenseID;
                    Sense5Keys.Add(temp);
                }

                // The runtime allocates the license-ID string for each device, and it is released
                // once per loop pass after its contents have been copied into lstLicenseID.
                SlmRuntime.EPslm_free(lstLicenseIDtr);
            }
            SlmRuntime.EPslm_free(hDevListPtr);

            if (Sense5Keys.Count <= 0)
                return 4;

            string dwmc = "";
            uint ret = GetDWName(ref dwmc);
            if (ret == 0)
                return 0;

            return (int)ret;
        }




        /// <summary>
        /// Returns 1 when there are no cached keys and 0 on the first key that holds LicID and
        /// accepts a login. If no key succeeds, the result is the last key's outcome: 2 if that key
        /// lacks the ID, otherwise its login error code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 IsRegsvredZY(uint LicID)
        {
            uint rv = 0;

            if (Sense5Keys.Count == 0)
                return 1;

            foreach (SENSE5_Key item in Sense5Keys)
            {
                if (item.lstLicenseID.Contains(LicID))
                {
                    rv = 1;
                    LogInKey(LicID, item.KeyNum, ref rv);
                    if (rv == 0)
                        return 0;
                }
                else
                {
                    rv = 2;
                }
            }
            return rv;
        }

        /// <summary>
        /// Reads two hex digits per byte, so "0A1F" becomes {0x0A, 0x1F}. With an odd length, the
        /// last character is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] StringToHex(object HexString)
        {
            byte[] retHex = new byte[((string)HexString).Length / 2];
            for (int i = 0; i < retHex.Length; i++)
            {
                retHex[i] = Convert.ToByte(((string)HexString).Substring(i * 2, 2), 16);
            }
            return retHex;
        }

        /// <summary>
        /// Drops the first and last characters, then splits on commas, so "[1,2,3]" gives {1, 2,
        /// 3}. Each piece must parse as an unsigned integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<uint> GetLicenseIDlist(object strLicenseID)
        {
            List<uint> lst = new List<uint>();
            string[] array = ((string)strLicenseID).Substring(1, ((string)strLicenseID).Length - 2).Split(',');
            foreach (string s in array)
            {
                lst.Add(uint.Parse(s));
            }

            return lst;
        }

        /// <summary>
        /// Returns the login handle and reports the runtime status through rv, so callers must
        /// check rv before using the handle. GetDWName passes license 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static UInt32 LogInKey(uint license_id, object sn, ref UInt32 rv)
        {
            ST_LOGIN_PARAM login_param = new ST_LOGIN_PARAM();
            UInt32 logid = 0;


            IntPtr api = IntPtr.Zero;

            login_param = new ST_LOGIN_PARAM();

            // The runtime receives the struct's marshalled size in its own size field.
            login_param.size = (uint)Marshal.SizeOf(login_param);

            login_param.license_id = license_id;
            login_param.login_mode = 1;
            login_param.login_flag = 8;
            login_param.sn = (byte[])sn;

            rv = SlmRuntime.EPslm_login(ref login_param, INFO_FORMAT_TYPE.STRUCT, ref logid, api);

            return logid;
        }

        /// <summary>
        /// Returns 1 with no cached keys. Otherwise it joins the shell numbers of every key with
        /// the separator constant and reports only the first key's GUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 GetNum(ref string strShellnum, ref string strLoclId)
        {
            if (Sense5Keys.Count == 0)
                return 1;

            strShellnum = string.Join(ConstString.CONSTANT_STR_A_2356A64C, Sense5Keys.Select(s => s.KeyShellnum));
            strLoclId = Sense5Keys[0].KeyGuid;

            return 0;
        }

        /// <summary>
        /// Applies an update file to the device with the given hex serial. The runtime's reply is a
        /// JSON array of messages; the first message whose code differs from the success constant
        /// has that code returned, otherwise the result is 0. The buffer is freed on both paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 DownLoadD2c(string SN, string D2cFile)
        {
            IntPtr hImportMsgPtr = IntPtr.Zero;
            SlmRuntime.EPslm_update_ex(StringToHex(SN), D2cFile, ref hImportMsgPtr);

            JArray msgJArray = (JArray)JsonConvert.DeserializeObject(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(hImportMsgPtr));

            string strretCode;
            for (int i = 0; i < msgJArray.Count; i++)
            {
                strretCode = msgJArray[i].SelectToken(ConstString.CONSTANT_STR_A_86D7CDCB).ToString();
                if (strretCode != ConstString.CONSTANT_STR_A_7714E820)
                {
                    SlmRuntime.EPslm_free(hImportMsgPtr);
                    return uint.Parse(strretCode);
                }

            }

            SlmRuntime.EPslm_free(hImportMsgPtr);
            return 0;
        }

        /// <summary>
        /// Get Sense5 SN List
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> EnumKey()
        {
            // Returns an empty map if initialization or device listing fails. Otherwise it maps
            // each device's ID to its serial; Dictionary.Add throws if two devices report the same
            // ID.
            Dictionary<string, string> sortedKeys = new Dictionary<string, string>();
            uint rv;

            ST_INIT_PARAM slm_init_param = new ST_INIT_PARAM();


            slm_init_param.password = StringToHex(InitPin(strUser_Pin));
            slm_init_param.version = 2;

            rv = SlmRuntime.EPslm_init(ref slm_init_param);

            if (rv != SlmRuntime.SLM_SUCCESS)
                return sortedKeys;

            IntPtr hDevListPtr = IntPtr.Zero;
            rv = SlmRuntime.EPslm_enum_device(ref hDevListPtr);
            if (rv != SlmRuntime.SLM_SUCCESS)
                return sortedKeys;
            string devString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(hDevListPtr);

            JArray devJArray = (JArray)JsonConvert.DeserializeObject(devString);
            for (int i = 0; i < devJArray.Count; i++)
            {
                string sn = devJArray[i].SelectToken("m_strSN").ToString();
                string keyguid = devJArray[i].SelectToken("m_nInfo").SelectToken("ID").ToString();
                sortedKeys.Add(keyguid, sn);
            }

            SlmRuntime.EPslm_free(hDevListPtr);

            return sortedKeys;
        }
        /// <summary>
        /// Appends the suffix constant to the timestamp text and uses the resulting number as a
        /// tick count added to the local-time epoch. IsCut1Day subtracts 86400 from that tick count
        /// before the date is formatted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetTime(object timeStamp, bool IsCut1Day = false)
        {

            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse((string)timeStamp + ConstString.CONSTANT_STR_A_759E42AF);

            if (IsCut1Day)
                lTime -= 86400; //1day

            TimeSpan toNow = new TimeSpan(lTime);

            DateTime targetTime = startTime.Add(toNow);

            return targetTime.ToShortDateString();

        }

        /// <summary>
        /// For each key it logs in, requires at least 100 bytes of ROM user data, reads the first
        /// 100 and logs out. It returns the runtime code on a login or size-query failure, 4 for
        /// size 0, 2 for a size under 100, 3 for a read failure, and 5 when more than one key
        /// exists with more than one distinct name. Dwmc ends holding the last key's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 GetDWName(ref string Dwmc)
        {
            List<string> Dwmcs = new List<string>();
            uint rv = 0;
            uint size = 0;

            if (Sense5Keys.Count == 0)
                return 1;

            foreach (SENSE5_Key item in Sense5Keys)
            {
                byte[] pbData = new byte[100];
                uint handle = LogInKey(0, item.KeyNum, ref rv);
                if (rv != SlmErrc.SLM_SUCCESS)
                {
                    return rv;
                }

                rv = SlmRuntime.EPslm_user_data_getsize(handle, LIC_USER_DATA_TYPE.ROM, ref size);

                if (rv != SlmRuntime.SLM_SUCCESS)
                {
                    SlmRuntime.EPslm_logout(handle);
                    return rv;
                }
                if (size == 0)
                {
                    SlmRuntime.EPslm_logout(handle);
                    return 4;
                }
                if (size < 100)
                {
                    SlmRuntime.EPslm_logout(handle);
                    return 2;
                }

                rv = SlmRuntime.EPslm_user_data_read(handle, LIC_USER_DATA_TYPE.ROM, pbData, 0, 100);

                if (rv != SlmRuntime.SLM_SUCCESS)
                {
                    SlmRuntime.EPslm_logout(handle);
                    return 3;
                }

                // new char[1] holds a single '\0', so this removes NUL padding at both ends of the
                // fixed 100-byte field.
                Dwmc = Encoding.Default.GetString(pbData).Trim(new char[1]);
                SlmRuntime.EPslm_logout(handle);
                Dwmcs.Add(Dwmc);
            }
            Dwmcs = Dwmcs.Distinct().ToList();

            // A single key always passes. Several keys pass only when they all carry the same name
            // after Distinct.
            if (Sense5Keys.Count > 1 && Dwmcs.Count > 1)
            {
                return 5;
            }

            return 0;
        }
        /// <summary>
        /// ChengXiKu and QingBiao types need the network and a server timestamp to compare with the
        /// end date. AnBiao and AnBiaoSL types use the local clock, checked against the
        /// executable's creation time and any cached server time. Any other type returns true once
        /// the read succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DugeValidate(uint type, DSkin.Forms.DSkinForm bsForm)
        {
            KeyValidateEntity resValidate = ReadValidate(type);

            if (!resValidate.IfReadSuccess)
            {
                new MessageForm(resValidate.ErrMsg, 2).ShowDialog(bsForm);
                return false;
            }

            string strEndDate = resValidate.EndDate;

            if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode)
                || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode))
            {
                if (!SysManage.NetWorkStatus())
                {
                    new MessageForm(ConstValue.CONSTANT_STR_A_B2D4F8EC, 2).ShowDialog(bsForm);
                    return false;
                }

                string strTimeStamp = "";
                Service_GetCurrentTimeStamp timeStampService = new Service_GetCurrentTimeStamp(new Dictionary<string, object>());

                // The timestamp is read only when GetTask yields false. An empty timestamp
                // afterwards is treated as a failure.
                if (!timeStampService.GetTask().Result)
                {
                    strTimeStamp = (string)timeStampService.TimeStamp;
                }

                if (string.IsNullOrEmpty(strTimeStamp))
                {
                    new MessageForm(ConstValue.CONSTANT_STR_A_B2D4F8EC, 2).ShowDialog();
                    return false;
                }

                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                long lTime = long.Parse(strTimeStamp + ConstString.CONSTANT_STR_A_759E42AF);
                TimeSpan toNow = new TimeSpan(lTime);
                DateTime newLogoinTime = startTime.Add(toNow);
                // The cached server time is later used by the AnBiao branch to reject a local date
                // that is earlier than the last server date.
                GlobalCache.Instance.SeverTime = newLogoinTime.ToString();

                // Returns true when the server time is on or before the end date. Otherwise the
                // message shown depends on whether the type is ChengXiKu.
                if (newLogoinTime.CompareTo(Convert.ToDateTime(strEndDate)) <= 0)
                    return true;

                if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode))
                {
                    new MessageForm(ConstValue.CONSTANT_STR_A_74A2632F, 2).ShowDialog();
                    return false;
                }

                new MessageForm(ConstValue.CONSTANT_STR_A_80A750C9, 2).ShowDialog();
                return false;
            }
            else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode)
                || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode))
            {
                // A current time earlier than the executable's creation time means the local clock
                // cannot be trusted for the date check below.
                if (DateTime.Now < new FileInfo(Application.ExecutablePath).CreationTime)
                {
                    new MessageForm(ConstValue.CONSTANT_STR_A_762FBBC6, 2).ShowDialog(bsForm);
                    return false;
                }

                // Only dates are compared. A local time later on the same day as the cached server
                // time passes.
                if (!string.IsNullOrEmpty(GlobalCache.Instance.SeverTime))
                {
                    DateTime localTime_date = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    DateTime newLogoinTime = Convert.ToDateTime(GlobalCache.Instance.SeverTime);
                    DateTime newLoginTime_date = Convert.ToDateTime(newLogoinTime.ToShortDateString());
                    if (localTime_date < newLoginTime_date)
                    {
                        new MessageForm(ConstValue.CONSTANT_STR_A_0491837C, 2).ShowDialog(bsForm);
                        return false;
                    }
                }

                // Passes when the end date is now or later.
                if (DateTime.Compare(Convert.ToDateTime(strEndDate), DateTime.Now) >= 0)
                    return true;

                new MessageForm(ConstValue.CONSTANT_STR_A_80A750C9, 2).ShowDialog(bsForm);
                return false;
            }
            return true;
        }
        /// <summary>
        /// A failed key login sets the key-not-matched message and logs the code. A nonzero
        /// IsVipDateOk result sets the not-found message and logs the strSeverTime text. On
        /// success, both dates are copied into the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static KeyValidateEntity ReadValidate(uint type)
        {
            KeyValidateEntity keyValidateEntity = new KeyValidateEntity();

            uint errCode = IsRegsvredZY(type);
            if (errCode != 0)
            {
                keyValidateEntity.IfReadSuccess = false;
                keyValidateEntity.ErrMsg = ConstValue.CONST_STR_SENSE5_NOTMACH;
                Log.Write2LogFiles(ConstString.CONSTANT_STR_A_7489DB09 + errCode.ToString());
                return keyValidateEntity;
            }

            string strStartDate = "";
            string strDaDate = "";
            string strSeverTime = "";
            errCode = IsVipDateOk(type, ref strStartDate, ref strDaDate, ref strSeverTime);
            if (errCode != 0)
            {
                keyValidateEntity.IfReadSuccess = false;
                keyValidateEntity.ErrMsg = ConstValue.CONST_STR_SENSE5_NOTFIND;
                Log.Write2LogFiles(strSeverTime);
                return keyValidateEntity;
            }

            keyValidateEntity.IfReadSuccess = true;

            keyValidateEntity.StartDate = strStartDate;

            keyValidateEntity.EndDate = strDaDate;

            return keyValidateEntity;
        }

        /// <summary>
        /// One accepted device: serial text, serial bytes used for login, shell number, and the
        /// license IDs it reported.
        /// </summary>
        private class SENSE5_Key
        {
            public string KeyGuid { get; set; }

            public byte[] KeyNum { get; set; }

            public string KeyShellnum { get; set; }

            public List<uint> lstLicenseID { get; set; }
        }
    }
}
