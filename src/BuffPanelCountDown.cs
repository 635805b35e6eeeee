/*
 * Drives BuffPanel.Instance.CountTime once a second through InvokeRepeating, starting after one
 * second. Open and Close check IsInvoking, so repeated Open calls never stack.
 */
using UnityEngine;
using AssemblyCSharp;
internal class BuffPanelCountDown : MonoBehaviour
{
	public void Open()
	{
		if (!base.IsInvoking("Refresh"))
		{
			base.InvokeRepeating("Refresh", 1f, 1f);
		}
	}
	public void Close()
	{
		if (base.IsInvoking("Refresh"))
		{
			base.CancelInvoke("Refresh");
		}
	}
	private void Refresh()
	{
		if (BuffPanel.Instance != null)
		{
			BuffPanel.Instance.CountTime();
		}
	}
}
