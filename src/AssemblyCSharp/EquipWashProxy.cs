using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Equipment wash requests. The project names none of their request or reply messages, so these
	/// requests send nothing.
	/// </summary>
	public class EquipWashProxy : Proxy
	{
		public new const string NAME = "EquipWashProxy";

		public EquipWashProxy () : base (NAME)
		{
		}

		public void sEquipWashInfo (object body)
		{
		}

		public void sWashEquip (object body)
		{
		}

		public void sEquipWashSave (object body)
		{
		}
	}
}
