// Stand-in for the camera maker's SDK (a vendor DLL and its .NET wrapper, not available here):
// the ids of the camera properties the kiosk sets.
namespace EOSDigital.SDK
{
    public enum PropertyID : uint
    {
        MeteringMode = 0x00000403,
        ExposureCompensation = 0x00000406
    }
}
