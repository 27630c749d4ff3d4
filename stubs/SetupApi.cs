// Stand-in for setupapi.dll off Windows: the devices are the lines of the file that USB_DEVICES
// names, "present|description|hardware ID|driver INF".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

static class SetupApi
{
    static string m_path = Environment.GetEnvironmentVariable("USB_DEVICES");
    static string[] m_devices;

    public static IntPtr SetupDiGetClassDevs(IntPtr classGuid, string enumerator, IntPtr hwndParent, int flags)
    {
        m_devices = Array.FindAll(File.ReadAllLines(m_path), line => (flags & 0x2) == 0 || line.StartsWith("1|"));    // DIGCF_PRESENT
        return IntPtr.Zero;
    }

    public static bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA deviceInfoData)
    {
        deviceInfoData.DevInst = memberIndex;
        return memberIndex < m_devices.Length;
    }

    public static bool SetupDiGetDeviceProperty(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, ref DEVPROPKEY propertyKey, out int propertyType, StringBuilder propertyBuffer, int propertyBufferSize, out int requiredSize, int flags)
    {
        // pid 2 the description, 3 the hardware ID, 5 the INF
        string value = m_devices[deviceInfoData.DevInst].Split('|')[propertyKey.pid == 5 ? 3 : propertyKey.pid - 1];
        propertyType = 0x12;    // DEVPROP_TYPE_STRING
        requiredSize = value.Length * 2 + 2;
        propertyBuffer.Append(value);
        return true;
    }

    public static bool SetupDiCallClassInstaller(int installFunction, IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData)
    {
        // DIF_REMOVE: one line of the device leaves the file
        List<string> lines = new List<string>(File.ReadAllLines(m_path));
        lines.Remove(m_devices[deviceInfoData.DevInst]);
        File.WriteAllLines(m_path, lines);
        return true;
    }

    public static bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet)
    {
        return true;
    }
}
