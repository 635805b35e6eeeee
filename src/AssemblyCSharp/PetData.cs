/*
 * Pet data that sets its kind to AnKind.PET and its category to AnCategory.MOUNTS when built.
 */
namespace AssemblyCSharp
{
	public class PetData:AnData
	{
		public long ownerId;

		public bool self;
		//资质
		public int ability;
		//成长率
		public int growth_lvl;

		public PetData()
		{
			kind = AnKind.PET;
			category = AnCategory.MOUNTS;
		}

	}
}
