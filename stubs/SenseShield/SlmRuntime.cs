// Stand-in for the SenseShield (Virbox) licence runtime that Sense5 (part 005) calls, as on a machine whose
// runtime is installed but has no dongle plugged in: init succeeds, the device list is empty, and every call
// that needs a device answers that there is none. Only the members Sense5 calls. Written from those calls.
using System;
using System.Runtime.InteropServices;

namespace Alvorio.QB.ZLGLSenDog5
{
    /// <summary>Message handler the runtime calls on device events.</summary>
    public delegate uint callback(uint message, UIntPtr wparam, UIntPtr lparam);

    public static class SlmErrc
    {
        public const uint SLM_SUCCESS = 0;
    }

    public enum INFO_FORMAT_TYPE
    {
        JSON = 2,
        STRUCT = 3
    }

    public enum INFO_TYPE
    {
        LICENSE_INFO = 2
    }

    public enum LIC_USER_DATA_TYPE
    {
        ROM = 0
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ST_INIT_PARAM
    {
        public uint version;
        public uint flag;
        public callback pfn;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] password;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ST_LOGIN_PARAM
    {
        public uint size;
        public uint license_id;
        public uint login_mode;
        public uint login_flag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] sn;
    }

    public static class SlmRuntime
    {
        public const uint SLM_SUCCESS = SlmErrc.SLM_SUCCESS;

        /// <summary>The code this stand-in gives for every call that needs a device.</summary>
        private const uint NoDevice = 1;

        public static uint EPslm_init(ref ST_INIT_PARAM initParam)
        {
            return SLM_SUCCESS;
        }

        /// <summary>The device list as JSON text: an empty array.</summary>
        public static uint EPslm_enum_device(ref IntPtr deviceList)
        {
            deviceList = Marshal.StringToHGlobalAnsi("[]");
            return SLM_SUCCESS;
        }

        public static uint EPslm_enum_license_id(string deviceInfo, ref IntPtr licenseIds)
        {
            return NoDevice;
        }

        public static uint EPslm_login(ref ST_LOGIN_PARAM loginParam, INFO_FORMAT_TYPE format, ref uint handle, IntPtr auth)
        {
            return NoDevice;
        }

        public static uint EPslm_logout(uint handle)
        {
            return NoDevice;
        }

        public static uint EPslm_get_info(uint handle, INFO_TYPE type, INFO_FORMAT_TYPE format, ref IntPtr info)
        {
            return NoDevice;
        }

        public static uint EPslm_user_data_getsize(uint handle, LIC_USER_DATA_TYPE type, ref uint size)
        {
            return NoDevice;
        }

        public static uint EPslm_user_data_read(uint handle, LIC_USER_DATA_TYPE type, byte[] data, uint offset, uint length)
        {
            return NoDevice;
        }

        public static uint EPslm_update_ex(byte[] sn, string d2c, ref IntPtr result)
        {
            return NoDevice;
        }

        public static void EPslm_free(IntPtr buffer)
        {
            Marshal.FreeHGlobal(buffer);
        }
    }
}
