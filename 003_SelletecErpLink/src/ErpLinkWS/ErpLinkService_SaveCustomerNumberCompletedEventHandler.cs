namespace Selletec.ErpLink.ErpLinkWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void SaveCustomerNumberCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
