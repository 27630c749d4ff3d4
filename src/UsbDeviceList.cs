using System.Collections.Generic;

partial class UsbDeviceList : System.Collections.IEnumerable
{
    Dictionary<string, UsbDeviceEntry> m_usbDevices;

    public UsbDeviceList()
    {
        m_usbDevices = new Dictionary<string, UsbDeviceEntry>();
    }

    public UsbDeviceList(bool bOnlyPresentDevices)
    {
        // Refresh creates the dictionary, so this constructor needs no separate initialisation.
        Refresh(bOnlyPresentDevices);
    }

    public void Add(UsbDeviceEntry usbDeviceEntry)
    {
        // A duplicate ID is silently ignored, keeping the first entry.
        if (!m_usbDevices.ContainsKey(usbDeviceEntry.ItemId))
        {
            m_usbDevices.Add(usbDeviceEntry.ItemId, usbDeviceEntry);
        }
    }

    void Refresh(bool bOnlyPresentDevices)
    {
        m_usbDevices = new Dictionary<string, UsbDeviceEntry>();
        EnumDevices(bOnlyPresentDevices, null);

        if (bOnlyPresentDevices)
        {
            foreach (UsbDeviceEntry usbDeviceEntry in m_usbDevices.Values)  // all these items are there, because their device was present during enumeration
                usbDeviceEntry.IsPresent = true;
        }
        else    // try to find among devices ready to be uninstalled - to make the difference between installed/prepared
        {
            // A second enumeration limited to present devices marks which of all known devices are
            // plugged in now.
            UsbDeviceList presentList = new UsbDeviceList(true);
            foreach (UsbDeviceEntry usbDeviceEntry in presentList)  // all these item are there in the list
            {
                // Skips a present device missing from the full enumeration, e.g. one plugged in
                // between the two passes.
                if (m_usbDevices.TryGetValue(usbDeviceEntry.ItemId, out UsbDeviceEntry useThisItem))
                    useThisItem.IsPresent = true;
            }
        }
    }

    public void UninstallDevices(UsbDeviceList usbDeviceList)
    {
        // Passing a list instead of null makes EnumDevices act on those devices rather than fill
        // this list.
        EnumDevices(false, usbDeviceList);
    }

    public virtual System.Collections.IEnumerator GetEnumerator() // used in foreach above
    {
        return m_usbDevices.Values.GetEnumerator();
    }
}
