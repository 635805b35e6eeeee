/*
 * Holds one skill record, an integer id and five text fields, each exposed through a plain get/set
 * property with no checks. Instance lazily creates one shared object on first access, while new
 * SkillVO() can still build separate records.
 */
using System;

public class SkillVO
{
	private static SkillVO m_instance;
	
	public static SkillVO Instance 
	{ 
		get 
		{ 
			if(m_instance == null){ 
				m_instance = new SkillVO(); 
			} 
			return m_instance; 
		} 
	} 
	
	private int id;
	private String skill_name;
	private String skill_my;
	private String skill_level;
	private String skill_magic;
	private String skill_detail;

	public int ID
	{
		get { return id; }
		set { id = value; }
	}
	public String Name
	{
		get { return skill_name; }
		set { skill_name = value; }
	}
	public String My
	{
		get { return skill_my; }
		set { skill_my = value; }
	}
	public String Level
	{
		get { return skill_level; }
		set { skill_level = value; }
	}
	public String Magic
	{
		get { return skill_magic; }
		set { skill_magic = value; }
	}
	public String Detail
	{
		get { return skill_detail; }
		set { skill_detail = value; }
	}
}
