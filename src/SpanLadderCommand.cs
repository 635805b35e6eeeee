using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the span ladder notifications to SpanLadderProxy. "sSpanLadderInfo" and
/// "sSpanLadderMyInfo" both ask for the own info. The project names no reply for
/// "sSpanLadderCancelMatch", so that name has no case.
/// </summary>
public class SpanLadderCommand : SimpleCommand
{
	private SpanLadderProxy proxy;

	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		if (proxy == null)
			proxy = Facade.RetrieveProxy (SpanLadderProxy.NAME) as SpanLadderProxy;

		switch (notification.Name) {
		case "sSpanLadderInfo":
		case "sSpanLadderMyInfo":
			proxy.sSpanLadderMyInfo ();
			break;
		case "sSpanLadderAward":
			proxy.sSpanLadderAward ();
			break;
		case "sSpanLadderRanking":
			proxy.sSpanLadderRanking (body);
			break;
		case "sSpanLadderDrawAward":
			// The body must be a boxed int, or the unboxing throws.
			proxy.sSpanLadderDrawAward ((int)body);
			break;
		case "sSpanLadderMatch":
			proxy.sSpanLadderMatch ();
			break;
		case "sSpanLadderHistory":
			proxy.sSpanLadderHistory ();
			break;
		}
	}
}
