/*
 * Pools mail-row GameObjects. getMailPrefabs builds a container under the window UI root and an
 * empty list on its first call. It then hands out the first pooled object, detached and
 * reactivated, or, when the list is empty, a new GameObject carrying a MailItemPrb. PoolObject
 * deactivates a row and parents it under the container so it can be reused.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;


public class MailItemPool : MonoBehaviour
{
	public GameObject Mail;			//对象池克隆物
	public static MailItemPool instance;//对象池实例
	public static MailItemPrb MailPrefabs;//克隆物
	
	static List<GameObject> pooledObjects;//存储克隆物的集合
	protected static GameObject containerObject;//存储克隆物的容器

	public static bool isHaveCreate = false;//判断是否初始化过对象池
	
	public static GameObject getMailPrefabs()//从对象池里获取克隆物
	{
		if (pooledObjects == null)//如果未初始化过
		{
			isHaveCreate = true;
			containerObject = new GameObject("MailItemPool");//创建容器对象
			containerObject.transform.parent = DataUtils.getWindowUIGo.transform;
			//队列初始化
			pooledObjects = new List<GameObject>();
		}

		if (pooledObjects.Count > 0)//如果队列存在元素,获取一个元素并返回
		{ 
			GameObject newPooledObj = pooledObjects[0];
			pooledObjects.RemoveAt(0);
			newPooledObj.transform.parent = null;
			newPooledObj.SetActive(true);
			return newPooledObj;
		}
		else//如果队列没有元素,创建一个克隆物
		{
			GameObject go = new GameObject();
			MailPrefabs = go.AddComponent<MailItemPrb>();
			return MailPrefabs.gameObject;
		}
	}
		
	
	/// <summary>
	/// Relies on getMailPrefabs having run at least once, since that call creates containerObject
	/// and pooledObjects.
	/// </summary>
	public static void PoolObject(GameObject obj)//将克隆物放回到对象池中
	{
		obj.SetActive(false);
		obj.transform.parent = containerObject.transform;
		pooledObjects.Add(obj);
	}
}
