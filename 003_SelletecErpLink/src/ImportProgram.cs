namespace Selletec.ErpLink
{
    /// <summary>
    /// The client program that a tool imports into; the service is told it with every call.
    /// </summary>
    public enum ImportProgram
    {
        Navision370
    }
}
