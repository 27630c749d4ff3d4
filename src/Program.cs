using System;

class Program
{
    static void Main(string[] args)
    {
        UsbDeviceList usbDeviceList = new UsbDeviceList(args.Length > 0 && args[0] == "present");
        if (args.Length > 0 && args[0] == "uninstall")
        {
            UsbDeviceList chosen = new UsbDeviceList();
            foreach (UsbDeviceEntry usbDeviceEntry in usbDeviceList)
                if (Array.IndexOf(args, usbDeviceEntry.ItemId, 1) >= 0)
                    chosen.Add(usbDeviceEntry);
            usbDeviceList.UninstallDevices(chosen);
            return;
        }
        foreach (UsbDeviceEntry usbDeviceEntry in usbDeviceList)
            Console.WriteLine(string.Join("\t", usbDeviceEntry.IsPresent ? "installed" : "prepared", usbDeviceEntry.VendorId, usbDeviceEntry.ProductId, usbDeviceEntry.ItemId, usbDeviceEntry.Name));
    }
}
