/*
 * Names the commands a run can carry and the single-method contract each command implements.
 */
namespace Selletec.ErpLink
{
    public enum CommandName
    {
        None,
        Get,
        Transform,
        Import,
        Batch,
        Export,
        Confirm,
        ObtainCredentials
    }

    public interface ICommand
    {
        void Execute();
    }
}
