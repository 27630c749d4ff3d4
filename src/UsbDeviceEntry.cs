/*
 * Holds one USB device's name, hardware ID and driver ID, pulls vendor and product IDs out of the
 * hardware ID on each read, and carries a settable presence flag that starts false.
 */
using System;

class UsbDeviceEntry
{
    string name;
    string hardwareId;      // "USB\\VID_aaaa&PID_dddd&REV_0000"/"USB\\VID_aaaa&PID_dddd&MI_nn"/"USB\\VID_aaaa&PID_dddd"
    string driverId;        // "oem2.inf"
    bool isPresent;

    public UsbDeviceEntry(string name, string hardwareId, string driverId)
    {
        this.name = name;
        this.hardwareId = hardwareId;
        this.driverId = driverId;
        isPresent = false;
    }

    public string ItemId    // only for list dictionary
    {
        // Joining both IDs gives one key per hardware and driver pair.
        get { return hardwareId + "@" + driverId; }
    }

    public string Name
    {
        get { return name; }
    }

    public string HardwareId
    {
        get { return hardwareId; }
    }

    public string DriverId
    {
        get { return driverId; }
    }

    public string VendorId
    {
        get { return GetHardwareIdPart("VID"); }
    }

    public string ProductId
    {
        get { return GetHardwareIdPart("PID"); }
    }

    public bool IsPresent
    {
        get { return isPresent; }
        set { isPresent = value; }
    }

    private string GetHardwareIdPart(string prefix)
    {
        string id = hardwareId;
        // Matching is case-insensitive: "usb\VID_abcd&PID_12ef" with prefix "PID" drops "usb\",
        // splits on '&', matches "PID_12ef" and returns "12EF".
        if (id.ToUpper().StartsWith("USB\\"))
            id = id.Substring(4);
        string[] parts = id.Split(new Char[] { '&' });
        for (int i = 0; i < parts.Length; i++)
            if (parts[i].ToUpper().StartsWith(prefix.ToUpper()))
                return parts[i].Substring(prefix.Length).TrimStart(new Char[] { '_' }).ToUpper();
        // Reached when no part starts with the prefix.
        return null;
    }
}
