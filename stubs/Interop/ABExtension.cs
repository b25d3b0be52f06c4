// Stand-ins for the address book's interop declarations (Interop.ABExtensionInterfaces) and the
// suite's COM utilities (Interop.tsComUtils). Built into Interop.ARPresentationLayer, which
// declares against them.
using System.Runtime.InteropServices;

namespace Interop.ABExtensionInterfaces
{
    [ComImport, Guid("C83C3EB0-F468-4D21-88FE-1EEA370B1607"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICategorizeContact
    {
        bool IsCategorized { get; }
        string Label { get; }
        void SetPrefill(Interop.tsComUtils.PairCollection pProperties);
        bool CanCategorize();
        bool DoCategorization();
    }
}

namespace Interop.tsComUtils
{
    /// <summary>Name and value pairs handed between COM objects.</summary>
    public class PairCollection
    {
    }
}
