/*
 * Stores a command type id given at construction, with a getter and a setter.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	class BaseCmd : ICmd
	{
		private int _type_id;

		public BaseCmd (int typeId)
		{
			setTypeId (typeId);
		}

		public void setTypeId(int id)
		{
			_type_id = id;
		}

		public int getTypeId(){
			return _type_id; 
		}
	}
}
