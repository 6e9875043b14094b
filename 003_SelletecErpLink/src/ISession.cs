/*
 * Declares a session object with separate calls to open and close.
 */
namespace Selletec.ErpLink
{
    public interface ISession
    {
        void Open();
        void Close();
    }
}
