/*
 * Holds an item's wash state: current attributes, single-wash results, and batch results as rows
 * of attributes.
 */
using UnityEngine;
using System.Collections.Generic;
public class EquipWashInfo
{

	public int				processValue;

	public List<EquipWashGroupVO>			currWashInfo				= new List<EquipWashGroupVO>();

	public List<EquipWashGroupVO>			singleWashInfo				= new List<EquipWashGroupVO>();

	public List<List<EquipWashGroupVO>>		batchWashInfo				= new List<List<EquipWashGroupVO>>();




	public EquipWashInfo()
	{
	}
}
