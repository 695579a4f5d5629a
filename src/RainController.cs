/*
 * Decides on each wave change after the first whether it rains. On rain, 35% of the time, it shows
 * the animated rain, plays its sound, tilts it one of two ways, darkens the five clouds' emissive
 * colour and broadcasts Raining with the direction. Otherwise it hides the rain, stops the sound,
 * restores the cloud colours cached at Start and broadcasts RainingStop.
 */
using UnityEngine;

public class RainController : MonoBehaviour {
	public GameObject cloudBack;
	public GameObject cloudFront;
	public GameObject cloud1;
	public GameObject cloud2;
	public GameObject cloud3;
	private AnimatedTexture animationController;
	
	
	private Color cloudBackColor;
	private Color cloudFrontColor;
	private Color cloud1Color;
	private Color cloud2Color;
	private Color cloud3Color;
	
	/// <summary>
	/// 0 means the rain is tilted -7.5 degrees and turned 180; 1 means it is tilted +7.5 degrees
	/// and not turned. The value is sent with the Raining broadcast.
	/// </summary>
	private int direction;
	// Use this for initialization
	void Start () {
		animationController = GetComponent<AnimatedTexture>();
		animationController.enabled=false;
		renderer.enabled=false;
		Messenger.AddListener<int>("WaveChange",OnWaveChange);
		
		// Only RGB is copied, so the restored colours have alpha 1.
		Color tempColor=cloudBack.renderer.material.GetColor("_EmisColor");
		cloudBackColor=new Color(tempColor.r,tempColor.g,tempColor.b);
		tempColor=cloudFront.renderer.material.GetColor("_EmisColor");
		cloudFrontColor=new Color(tempColor.r,tempColor.g,tempColor.b);
		tempColor=cloud1.renderer.material.GetColor("_EmisColor");
		cloud1Color=new Color(tempColor.r,tempColor.g,tempColor.b);
		tempColor=cloud2.renderer.material.GetColor("_EmisColor");
		cloud2Color=new Color(tempColor.r,tempColor.g,tempColor.b);
		tempColor=cloud3.renderer.material.GetColor("_EmisColor");
		cloud3Color=new Color(tempColor.r,tempColor.g,tempColor.b);
	}
	
	void OnWaveChange(int waveNumber){
		// Wave 1 and below change nothing, so the state Start left stays: no rain and the original
		// colours.
		if(waveNumber>1){
			if(Random.value<0.35f){
				animationController.enabled=true;
				renderer.enabled=true;
				AudioController.Play("Rain");
				// Random.value lies between 0 and 1, so each direction has about even odds.
				if(Random.value<0.5){
					direction=0;
					transform.eulerAngles=new Vector3(-7.5f,180,0);
				}
				else{
					direction=1;
					transform.eulerAngles=new Vector3(7.5f,0,0);
				}
				
				cloudBack.renderer.material.SetColor("_EmisColor",new Color(.125f,.125f,.125f));
				cloudFront.renderer.material.SetColor("_EmisColor",new Color(.375f,.375f,.375f));
				cloud1.renderer.material.SetColor("_EmisColor",new Color(.25f,.25f,.25f));
				cloud2.renderer.material.SetColor("_EmisColor",new Color(.25f,.25f,.25f));
				cloud3.renderer.material.SetColor("_EmisColor",new Color(.25f,.25f,.25f));
					
				Messenger.Broadcast<int>("Raining",direction);
			}
			else{
				animationController.enabled=false;
				renderer.enabled=false;
				AudioController.Stop("Rain",1);
				
				cloudBack.renderer.material.SetColor("_EmisColor",cloudBackColor);
				cloudFront.renderer.material.SetColor("_EmisColor",cloudFrontColor);
				cloud1.renderer.material.SetColor("_EmisColor",cloud1Color);
				cloud2.renderer.material.SetColor("_EmisColor",cloud2Color);
				cloud3.renderer.material.SetColor("_EmisColor",cloud3Color);
				Messenger.Broadcast("RainingStop");
			}
				
		}
	}
}
