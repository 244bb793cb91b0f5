using System;
using System.Runtime.InteropServices;

namespace ES920LRx_SettingTool.CP210x
{
    /// <summary>
    /// Static P/Invoke wrapper over the CP210x manufacturing and runtime DLLs. Each public method
    /// forwards to one native call and casts the returned int to CP210x_STATUS. The string getters
    /// also copy the result out of a temporary unmanaged buffer.
    /// </summary>
    class CP210x
    {
        #region ドライバ機能API
        /// <summary>
        /// 現在のCP210xのインスタンスの数を取得する
        /// </summary>
        /// <param name="numOfDevices">現在のCP210xのインスタンスの数</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetNumDevices")]
        private static extern int CP210x_GetNumDevices(ref int numOfDevices);

        /// <summary>
        /// CP210xデバイスインスタンスを開く。
        /// </summary>
        /// <param name="deviceNum">0で始まる開くデバイス番号。</param>
        /// <param name="handle">デバイスへの有効なハンドルはOpen成功時に畳込まれる</param>
        /// 
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_Open")]
        private static extern int CP210x_Open(int deviceNum, ref IntPtr handle);

        /// <summary>
        /// CP210x USBデバイスインスタンスを閉じる。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_Close")]
        private static extern int CP210x_Close(IntPtr handle);

        /// <summary>
        /// CP210xデバイスの部品番号を定義する1バイトのコードを取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpbPartNum">デバイス部品番号</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetPartNumber")]
        private static extern int CP210x_GetPartNumber(IntPtr handle, Byte[] lpbPartNum);

        /// <summary>
        /// デバイスに割り当てられたUSB Vendor ID (VID)値を返す。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="Vid">VID ポインタ</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetDeviceVid")]
        private static extern int CP210x_GetDeviceVid(IntPtr handle, ref UInt16 Vid);

        /// <summary>
        /// デバイスに割り当てられているUSB Product ID (PID)値を返す。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="Pid">PID ポインタ</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetDevicePid")]
        private static extern int CP210x_GetDevicePid(IntPtr handle, ref UInt16 Pid);

        /// <summary>
        /// デバイスに割り当てられているUSBシリアル番号文字列を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="snum">ASCIIシリアル番号文字列用の出力バッファ(シリアル番号が存在する場合はnull)</param>
        /// <param name="bLength">*lpSerialNumberの長さを格納するパラメータにポインタ。</param>
        /// <param name="ConvertToASCII">trueに設定され、STRING_DESCRIPTOR値がUNICODEの場合、最上位バイトは返されない</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetDeviceSerialNumber")]
        private static extern int CP210x_GetDeviceSerialNumber(IntPtr handle, IntPtr snum, ref byte bLength, bool ConvertToASCII = true);

        /// <summary>
        /// デバイスに割り当てられているUSB製品名を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpProduct">ASCII製品名文字列用の出力バッファ</param>
        /// <param name="bLength">*lpProductの長さを格納するパラメータにポインタ。</param>
        /// <param name="ConvertToASCII">trueに設定され、STRING_DESCRIPTOR値がUNICODEの場合、最上位バイトは返されない</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetDeviceProductString")]
        private static extern int CP210x_GetDeviceProductString(IntPtr handle, IntPtr lpProduct, ref byte bLength, bool ConvertToASCII = true);

        /// <summary>
        /// デバイスに割り当てられているUSB製造元文字列を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpManufacturer">ASCII製造元文字列用の出力バッファ</param>
        /// <param name="bLength">*lpManufacturerの長さを格納するパラメータにポインタ。</param>
        /// <param name="ConvertToASCII">trueに設定され、STRING_DESCRIPTOR値がUNICODEの場合、最上位バイトは返されない</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetDeviceManufacturerString")]
        private static extern int CP210x_GetDeviceManufacturerString(IntPtr handle, IntPtr lpManufacturer, ref byte bLength, bool ConvertToASCII = true);

        /// <summary>
        /// 自動生成フィールドを除くデバイスに割り当てられたUSB文字列を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpGeneric">USB文字列用の出力バッファ</param>
        /// <param name="bLength">*lpGenericの長さを格納するパラメータにポインタ。</param>
        /// <param name="ConvertToASCII">trueに設定され、STRING_DESCRIPTOR値がUNICODEの場合、最上位バイトは返されない</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetGeneric")]
        private static extern int CP210x_GetGeneric(IntPtr handle, IntPtr lpGeneric, ref byte bLength, bool ConvertToASCII = false);
        #endregion

        #region 製造API
        /// <summary>
        /// CP210xデバイスの部品番号を定義する1バイトコードを取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="bPartNum">デバイスの部品番号のコードを保持するポインタ</param>
        [DllImport("CP210xManufacturing.dll", EntryPoint = "CP210x_GetPartNumber")]
        private static extern int CP210x_GetPartNumber(IntPtr handle, ref Byte bPartNum);
        #endregion

        #region 製造・実行時API
        /// <summary>
        /// GPIOラッチフィールドを更新
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="mask">書き込むラッチのビット</param>
        /// <param name="latch">ビット値</param>
        [DllImport("CP210xRuntime.dll", EntryPoint = "CP210xRT_WriteLatch")]
        private static extern int CP210xRT_WriteLatch(IntPtr handle, UInt16 mask, UInt16 latch);   //H->*(hをサポートするC++のポインタ)

        /// <summary>
        /// GPIOラッチフィールドの現在のステータスを取得
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpLatch">ステータスを返す</param>
        [DllImport("CP210xRuntime.dll", EntryPoint = "CP210xRT_ReadLatch")]
        private static extern int CP210xRT_ReadLatch(IntPtr handle, ref UInt16 lpLatch);
        #endregion

        #region dllラッパー
        /// <summary>
        /// 現在のCP210xのインスタンスの数を取得する
        /// </summary>
        /// <param name="numOfDevices">現在のCP210xのインスタンスの数</param>
        public static CP210x_STATUS GetNumDevices(ref int numOfDevices)
        {
            // The native int is cast straight to the enum. A code with no named member, such as 7,
            // still converts and comes back as an unnamed CP210x_STATUS value.
            return (CP210x_STATUS)CP210x_GetNumDevices(ref numOfDevices);
        }

        /// <summary>
        /// CP210xデバイスインスタンスを開く。
        /// </summary>
        /// <param name="deviceNum">0で始まる開くデバイス番号。</param>
        /// <param name="handle">デバイスへの有効なハンドルはOpen成功時に畳込まれる</param>
        public static CP210x_STATUS Open(int deviceNum, ref IntPtr handle)
        {
            // deviceNum is zero-based, so valid values run from 0 to the count from GetNumDevices
            // minus one. The handle written here is what every other wrapper expects, and it is
            // later passed to Close.
            return (CP210x_STATUS)CP210x_Open(deviceNum, ref handle);
        }

        /// <summary>
        /// CP210x USBデバイスインスタンスを閉じる。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        public static CP210x_STATUS Close(IntPtr handle)
        {
            return (CP210x_STATUS)CP210x_Close(handle);
        }

        /// <summary>
        /// CP210xデバイスの部品番号を定義する1バイトのコードを取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpbPartNum">デバイス部品番号</param>
        public static CP210x_STATUS GetPartNumber(IntPtr handle, Byte[] lpbPartNum)
        {
            // Two externs share the CP210x_GetPartNumber entry point, one taking Byte[] and one
            // taking ref Byte. The overload is picked by the argument type, and both reach the
            // same native function.
            return (CP210x_STATUS)CP210x_GetPartNumber(handle, lpbPartNum);
        }

        /// <summary>
        /// デバイスに割り当てられたUSB Vendor ID (VID)値を返す。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="Vid">VID ポインタ</param>
        public static CP210x_STATUS GetDeviceVid(IntPtr handle, ref UInt16 Vid)
        {
            return (CP210x_STATUS)CP210x_GetDeviceVid(handle, ref Vid);
        }

        /// <summary>
        /// デバイスに割り当てられているUSB Product ID (PID)値を返す。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="Pid">PID ポインタ</param>
        public static CP210x_STATUS GetDevicePid(IntPtr handle, ref UInt16 Pid)
        {
            return (CP210x_STATUS)CP210x_GetDevicePid(handle, ref Pid);
        }

        /// <summary>
        /// デバイスに割り当てられているUSBシリアル番号文字列を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpSerialNumber">ASCIIシリアル番号文字列用の出力バッファ(シリアル番号が存在する場合はnull)</param>
        /// <param name="bLength">*lpSerialNumberの長さを格納するパラメータへのポインタ。</param>
        public static CP210x_STATUS GetDeviceSerialNumber(IntPtr handle, char[] lpSerialNumber, ref byte bLength)
        {
            // Scratch buffer for the native call. Marshal.SizeOf(typeof(char)) gives the marshaled
            // size of char, 1 byte, so this reserves 1 * 100 = 100 bytes.
            IntPtr snum = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(char)) * 100);

            // The native call writes the string length into len. It stays 0 if the call fails.
            byte len = 0;
            // Passed explicitly as false, which overrides the extern's default of true.
            bool ConvertToASCII = false;
            int retVal = CP210x_GetDeviceSerialNumber(handle, snum, ref len, ConvertToASCII);
            // Only status 0 (SUCCESS) updates the outputs. On any other status, lpSerialNumber and
            // bLength keep whatever the caller passed in.
            if (retVal == 0)
            {
                // Copies len chars into lpSerialNumber from index 0. The array must hold at least
                // len elements, up to 255 because len is a byte, or Marshal.Copy throws.
                Marshal.Copy(snum, lpSerialNumber, 0, len);
                bLength = len;
            }
            // The buffer belongs to this call alone and is released on both the success and
            // failure paths once the copy is done.
            Marshal.FreeCoTaskMem(snum);

            // The raw native status is returned unchanged, including failure codes.
            return (CP210x_STATUS)retVal;
        }

        /// <summary>
        /// デバイスに割り当てられているUSB製品名を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpProduct">ASCII製品名文字列用の出力バッファ</param>
        /// <param name="bLength">*lpProductの長さを格納するパラメータへのポインタ。</param>
        public static CP210x_STATUS GetDeviceProductString(IntPtr handle, char[] lpProduct, ref byte bLength)
        {
            // Same 100-byte scratch buffer and success-only copy rule as GetDeviceSerialNumber.
            IntPtr buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(char)) * 100);

            byte len = 0;
            // false overrides the extern default of true, as in the serial number getter.
            bool ConvertToASCII = false;
            int retVal = CP210x_GetDeviceProductString(handle, buffer, ref len, ConvertToASCII);
            if (retVal == 0)
            {
                // lpProduct must have room for len elements, or Marshal.Copy throws.
                Marshal.Copy(buffer, lpProduct, 0, len);
                bLength = len;
            }
            Marshal.FreeCoTaskMem(buffer);

            return (CP210x_STATUS)retVal;
        }

        /// <summary>
        /// デバイスに割り当てられているUSB製造元の文字列を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpManufacturer">ASCII製造元文字列用の出力バッファ</param>
        /// <param name="bLength">*lpManufacturerの長さを格納するパラメータへのポインタ。</param>
        public static CP210x_STATUS GetDeviceManufacturerString(IntPtr handle, char[] lpManufacturer, ref byte bLength)
        {
            // Same 100-byte scratch buffer and success-only copy rule as GetDeviceSerialNumber.
            IntPtr buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(char)) * 100);

            byte len = 0;
            // false overrides the extern default of true, as in the serial number getter.
            bool ConvertToASCII = false;
            int retVal = CP210x_GetDeviceManufacturerString(handle, buffer, ref len, ConvertToASCII);
            if (retVal == 0)
            {
                Marshal.Copy(buffer, lpManufacturer, 0, len);
                bLength = len;
            }
            Marshal.FreeCoTaskMem(buffer);

            return (CP210x_STATUS)retVal;
        }

        /// <summary>
        /// 自動生成フィールドを除く、デバイスに割り当てられたUSB文字列を取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpGeneric">USB文字列用の出力バッファ</param>
        /// <param name="bLength">*lpGenericの長さを格納するパラメータへのポインタ。</param>
        public static CP210x_STATUS GetGeneric(IntPtr handle, char[] lpGeneric, ref byte bLength)
        {
            // Same 100-byte scratch buffer and success-only copy rule as the other string getters.
            IntPtr buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(char)) * 100);

            byte len = 0;
            // This getter passes true for ConvertToASCII, while the serial, product and
            // manufacturer getters pass false. This extern's own default is false.
            int retVal = CP210x_GetGeneric(handle, buffer, ref len, true);
            if (retVal == 0)
            {
                Marshal.Copy(buffer, lpGeneric, 0, len);
                bLength = len;
            }
            Marshal.FreeCoTaskMem(buffer);

            return (CP210x_STATUS)retVal;
        }

        /// <summary>
        /// CP210xデバイスの部品番号を定義する1バイトコードを取得する。
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="bPartNum">デバイスの部品番号のコードを保持するポインタ</param>
        public static CP210x_STATUS GetPartNumber(IntPtr handle, ref Byte bPartNum)
        {
            // Single-byte overload of GetPartNumber. It binds to the same native entry point as
            // the Byte[] overload.
            return (CP210x_STATUS)CP210x_GetPartNumber(handle, ref bPartNum);
        }

        /// <summary>
        /// GPIOラッチフィールドを更新
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="mask">書き込むラッチのビット</param>
        /// <param name="latch">ビット値</param>
        public static CP210x_STATUS WriteLatch(IntPtr handle, UInt16 mask, UInt16 latch)
        {
            // Only the bits set in mask are taken from latch. For example, mask 0x0003 with latch
            // 0x0001 targets the two lowest latch bits, with the lowest at 1 and the next at 0.
            return (CP210x_STATUS)CP210xRT_WriteLatch(handle, mask, latch);
        }

        /// <summary>
        /// GPIOラッチフィールドの現在のステータスを取得する
        /// </summary>
        /// <param name="handle">デバイスへの有効なハンドル</param>
        /// <param name="lpLatch">ステータスを返す</param>
        public static CP210x_STATUS ReadLatch(IntPtr handle, ref UInt16 lpLatch)
        {
            // lpLatch is overwritten by the native call. The shown code does not check the status
            // before writing it.
            return (CP210x_STATUS)CP210xRT_ReadLatch(handle, ref lpLatch);
        }

        /// <summary>
        /// VID PID SerialNumberからポート番号を取得する
        /// </summary>
        /// <param name="Vid"></param>
        /// <param name="Pid"></param>
        /// <param name="SerialNum"></param>
        /// <returns></returns>
        public static string GetPortName(ushort Vid, ushort Pid, string SerialNum)
        {
            //キー指定
            string keyname = @"SYSTEM\CurrentControlSet\Enum\USB\" + @"VID_" + Vid.ToString("X4") + @"&PID_" + Pid.ToString("X4") + @"\" + SerialNum + @"\Device Parameters\";

            // Builds a path from the IDs as 4-digit uppercase hex, e.g. Vid 0x1A, Pid 0x2B gives
            // "VID_001A&PID_002B". OpenSubKey opens the key read-only and returns null if the path
            // does not exist. In that case, or when PortName is absent, the method returns null.
            Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyname);

            //文字列配列でレジストリバリューが見つからない場合はnullを戻す
            if (rkey != null && Array.IndexOf(rkey.GetValueNames(), "PortName") != -1)
            {
                //値取得    
                return (string)rkey.GetValue("PortName");
            }
            else
            {
                // A missing device key and a missing PortName value give the same null result, so
                // callers cannot tell them apart.
                return null;
            }
        } 
        #endregion
    }

    /// <summary>
    /// Status codes as returned by the DLLs. SUCCESS through FILE_ERROR take 0 to 6 implicitly.
    /// COMMAND_FAILED is pinned to 8 and INVALID_ACCESS_TYPE follows as 9, so 7 has no named
    /// member.
    /// </summary>
    public enum CP210x_STATUS : int
    {
        /// <summary>
        /// Function completed successfully
        /// </summary>
        SUCCESS,
        /// <summary>
        /// The handle in not valid
        /// </summary>
        INVALID_HANDLE,
        /// <summary>
        /// A supplied parameter is out of the range of valid values
        /// </summary>
        INVALID_PARAMETER,
        /// <summary>
        /// An error occured in a device I/O request
        /// </summary>
        DEVICE_IO_FAILED,              
        /// <summary>
        /// The attempted operation is tnot supported by the CP210x device
        /// </summary>
        FUNCTION_NOT_SUPPORTED,        
        /// <summary>
        /// Device data has been corrupted
        /// </summary>
        GLOBAL_DATA_ERROR,             
        /// <summary>
        /// A file-related error occured
        /// </summary>
        FILE_ERROR,                    
        /// <summary>
        /// A command failed
        /// </summary>
        COMMAND_FAILED = 8,
        /// <summary>
        /// The access type (OEM-only or user) is not valid
        /// </summary>
        INVALID_ACCESS_TYPE,
    }
}
