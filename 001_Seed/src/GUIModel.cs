/*
 * Sets the render queue of every child renderer and particle material to spriteDraw's draw-call
 * queue plus 3000, repeating each frame until it has run four times; setting UpCount back to zero
 * makes it apply again.
 */
using UnityEngine;

public class GUIModel : MonoBehaviour
{
    public UISprite spriteDraw;
    private int upCount = 0 ;

    public int UpCount
    {
        get { return upCount; }
        set { upCount = value; }
    }

    void Awake()
    {
      
    }

    void Start()
    {
     
    }

    // Update is called once per frame
    void Update(){
		if (upCount > 3)
			return;
        // Until the sprite has a draw call there is no queue to copy, so frames before that do not
        // count toward the four.
        if(spriteDraw==null||spriteDraw.drawCall==null)  
            return ;
        Renderer[] rds = transform.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < rds.Length; i++) {
			rds[i].renderer.material.renderQueue = spriteDraw.drawCall.renderQueue + 3000;
		}
        ParticleRenderer[] prs = transform.GetComponentsInChildren<ParticleRenderer>(true);
        for (int i = 0; i < prs.Length; i++)
        {
            for (int j = 0; j < prs[i].materials.Length; j++)
            {
                prs[i].materials[j].renderQueue = spriteDraw.drawCall.renderQueue + 3000;
            }
        }
        upCount++;
    }
}
