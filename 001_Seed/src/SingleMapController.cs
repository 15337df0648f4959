/*
 * Shows stage progress on a map. Awake publishes the component through the static Instance and
 * hides the nodes, and SetProcess resets them, then lights the icons and roads up to the given
 * stage.
 */
using UnityEngine;
using Seed;

public class SingleMapController : MonoBehaviour
{
    public static SingleMapController Instance=null;
	public Transform[] Icon_Normal= new Transform[8];   //无激活时的Icon
	public Transform[] Icon_Dark= new Transform[8];   //当前进度下之前图标变暗   
	public Transform[] Icon_Effect= new Transform[8];   //激活状态下图标（当前进度）
	public Transform[] Road_Current= new Transform[8];   //正在行走的线段
	public Transform[] Road_Passed= new Transform[8];   //通过的线段	

	void Awake()
	{
        Instance = this;
        Init();
	}

	//初始化节点
	void Init()
    {
		// The loop runs over Icon_Normal's length, so the other arrays need at least as many
		// slots. Null road entries are skipped.
		for (int i=0;i<Icon_Normal.Length;i++)
		{
			Icon_Normal[i].gameObject.SetActive(false);
			Icon_Effect[i].gameObject.SetActive(false);
			if(Road_Current[i]!=null){Road_Current[i].gameObject.SetActive(false);}
			if(Road_Passed[i]!=null){Road_Passed[i].gameObject.SetActive(false);}
        }
	}

	//设置进度
	public void SetProcess(int pro)
	{
		Init();
		// pro must be below the array length. For pro=2, icons 0 to 2 show, icon 2 also gets its
		// effect and current road, and roads 0 and 1 show as passed. A negative pro leaves
		// everything hidden.
		for(int i=0;i<=pro;i++)
		{
            Icon_Normal[i].gameObject.SetActive(true);
			Icon_Dark[i].gameObject.SetActive(false);            
            if (i==pro)
			{
                Icon_Effect[i].gameObject.SetActive(true);
				if(Road_Current[i]!=null){Road_Current[i].gameObject.SetActive(true);}				
			}
			else
			{
				if(Road_Passed[i]!=null){Road_Passed[i].gameObject.SetActive(true);}
            }
        }
	}
}
