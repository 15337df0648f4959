using UnityEngine;

public class NpcInformation : MonoBehaviour {

	/**
	 * NPC的ID
	 */ 
	public int ID = 0;

	/**
	 * NPC类型
	 */ 
	public NPCTYPE npcType;

	public enum NPCTYPE
	{
		Human,
		Item,
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// In the editor, snaps the NPC 0.5 above the ground found within 500 below it. A miss leaves
	/// hit.point at zero, so the NPC is not moved.
	/// </summary>
	void OnDrawGizmos () {
		RaycastHit hit;
		hit = new RaycastHit();		
		//Y轴向下投射一条射线
		Ray ray = new Ray(this.transform.position,new Vector3(0, -1, 0));
		//检查从ray映射处到地面的
		Physics.Raycast(ray,out hit,500);
		//设置当前对象的位置点为地面的高度	
		if (!hit.point.Equals(Vector3.zero))
		{

			this.transform.position = hit.point + new Vector3(0f, 0.5f, 0f);
		}
	}

}
