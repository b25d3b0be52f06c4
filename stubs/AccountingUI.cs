// Stand-in for the accounting UI's task interface (Sage.CRE300.AccountingUI.Interfaces).
namespace Sage.CRE300.AccountingUI.Interfaces
{
    public interface IEndTaskNotifier
    {
        bool BeforeEndTask();
    }
}
