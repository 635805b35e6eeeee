/*
 * Routes five instrument notification names to the matching InstrumentProxy methods, passing the
 * body to all but sInstrumentInfo; other names are ignored. The proxy is fetched from the facade
 * on first use and cached in the field for later executions of this instance.
 */
using PureMVC.Interfaces;

public	class InstrumentCommand : PureMVC.Patterns.SimpleCommand
{
	private	InstrumentProxy	proxy;

	public override void Execute(INotification notification)
	{
		base.Execute(notification);

		string name = notification.Name;
		object body = notification.Body;

		if (this.proxy == null)
		{
			this.proxy = Facade.RetrieveProxy(InstrumentProxy.NAME) as InstrumentProxy;
		}

		switch (name)
		{
			case "sInstrumentInfo":
				this.proxy.sInstrumentInfo();
				break;
			case "sInstrumentSmelt":
				this.proxy.sInstrumentSmelt(body);
				break;
			case "sInstrumentSeal":
				this.proxy.sInstrumentSeal(body);
				break;
			case "sInstrumentWear":
				this.proxy.sInstrumentWear(body);
				break;
			case "ShowInstrumentNew":
				this.proxy.showNewInstrument(body);
				break;
		}
	}
}
