namespace Sage.Windows.Forms.CRE.AccountsReceivable
{
	public partial class CustomerComboDropGridDataProvider
	{
		/// <summary>
		/// Gets the MDI objects from the host's object factory and opens the data files the quick
		/// add customer validation reads, inside the MDI context.
		/// </summary>
		private void PrepareARInterop()
		{
			_IFactory = new Interop.tsObjectFactory.ObjectFactoryClass();
			_IActivation = (Interop.tsDataConnection.IConnectionActivate)_IFactory.CreateObject("tsDataConnection.ConnectionActivate");
			_IQuickAddCustomer = (Interop.ARPresentationLayer.ICQuickAddCustomer)_IFactory.CreateObject("ARPresentationLayer.CQuickAddCustomer");

			_IActivation.Activate();
			_OpenDataFiles();
			_IActivation.Deactivate();
		}
	}
}
