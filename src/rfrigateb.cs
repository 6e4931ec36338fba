/*
 * Drives a mining ship tied to a home planet: each frame it takes its colour from that planet,
 * sets texture and hold size from intellevel, mines a target planet one unit per frame, then flies
 * home to unload. run chooses heading out (1) or returning (2), and moving and movable2 must both
 * be 1 for the ship to steer and thrust.
 */
using UnityEngine;

[System.Serializable]
public class rfrigateb : MonoBehaviour
{
	public int resources;
public int health = 100;
public Transform closestastroid;
public Transform target;
public int intellevel;
public Transform home;
public int run = 1;
public int moving;
public Transform texture;
public Color tcolor;
public Transform self;
public int maxresources;
public Transform shiptext;
public string hpname = "";
public Texture mat1;
public int movable2 = 1;
public int movingtimer;
public Texture mat2;
public int docked;

public void Start () {
moving = 1;
self = transform;
// Detached so the label does not turn with the ship; Update copies only the position onto it.
shiptext.parent = null;

}

// Update is called once per frame
public void Update () {
shiptext.position = self.position;


	if(!home)
	Destroy (gameObject);

	// Destroy takes effect after the frame, so this guard stops the rest from running without a
	// home.
	if(home)
	{
		var homePlanet = home.GetComponent("planetbehave") as planetbehave;
		shiptext.GetComponent<TextMesh>().text = homePlanet.pname;
		if(homePlanet.intel <= 4)
			Destroy (gameObject);


	tcolor = homePlanet.pcolor;

	
		// Levels 5 to 7 give 200 per level, so 6 gives 1200. Below 5 neither branch runs and
		// maxresources keeps its old value.
		if(intellevel == 5 || intellevel == 6 || intellevel == 7)
	{
		tcolor.a = 1;
		shiptext.renderer.material.color = tcolor;
		var tempColor = shiptext.renderer.material.color;
		tempColor.a = 1;
		shiptext.renderer.material.color = tempColor;

		texture.renderer.material.color = tcolor;
		var tempColor2 = texture.renderer.material.color;
		tempColor2.a = 1;
		texture.renderer.material.color = tempColor2;

		texture.renderer.material.mainTexture = mat1;

		maxresources = intellevel * 200;
	}



	else if (intellevel >= 8)
	{

		tcolor.a = 1;
		shiptext.renderer.material.color = tcolor;
		var tempColor3 = shiptext.renderer.material.color;
		tempColor3.a = 1;
		shiptext.renderer.material.color = tempColor3;

		texture.renderer.material.color = tcolor;
		var tempColor4 = texture.renderer.material.color;
		tempColor4.a = 1;
		texture.renderer.material.color = tempColor4;

		texture.renderer.material.mainTexture = mat2;


		// Level 8 gives 4000.
		maxresources = intellevel * 500;


	}


	// A target with nothing left is dropped before mining, so it is never mined below zero.
	if (target && (target.GetComponent("planetbehave") as planetbehave).resources <= 0)
	target = null;
	if (target)
	{
		var distance = Vector3.Distance(self.position, target.position);
		// Mining takes one unit per frame within 50 units until the hold reaches maxresources.
		// While mining, movable2 = 0 stops all movement.
		if (distance <= 50 && resources < maxresources)
		{
			resources = resources +1;
			movable2 = 0;
			var targetPlanet = target.GetComponent("planetbehave") as planetbehave;
			targetPlanet.resources = targetPlanet.resources - 1;

		}
		else
			movable2 = 1;
	}


	var distance1 = Vector3.Distance(self.position, home.position);
	// Reaching home with no target hands over the whole hold at once and removes the ship.
	if (distance1 <=50 && !target)
	{
		target = null;

		moving = 0;
		homePlanet.resources = homePlanet.resources+resources;
		resources = 0;
		docked = 2;
		Destroy (gameObject);
	}
	else
		moving = 1;


	// Unloads one unit per frame while in range on a run of 2, until the hold is empty.
	if (distance1 <=50 && resources > 0 && run == 2)
	{
		// moving is set again by this check, so only this per-unit unload holds the ship still.
		moving = 0;
		homePlanet.resources = homePlanet.resources+1;
		resources = resources -1;

	}
	else
		moving = 1;

	// The full-hold check comes after the empty check, so an empty hold with maxresources 0 ends
	// with run 2. Losing the target also forces a return.
	if(resources <= 0)
	run = 1;
	if(resources >= maxresources)
	run = 2;
	
	if(!target)
	{
		run = 2;
		movable2 = 1;
	}



	if(moving == 1 && movable2 == 1)
	{
		if(resources <= maxresources && run == 1)
		{
			if(target)
			{	
				var lookpos = target.position - self.position;
				var rotation1 = Quaternion.LookRotation(lookpos);
				// At 60 fps the turn covers about 0.83 of the remaining angle, and thrust is 500
				// units per second.
				self.rotation = Quaternion.Slerp (self.rotation, rotation1, Time.deltaTime * 50);
				self.Translate(Vector3.forward * 500 *Time.deltaTime);			
			}
			else
			{
				var lookpos2 =  home.position - self.position;
				var rotation2 = Quaternion.LookRotation(lookpos2);
				self.rotation = Quaternion.Slerp (self.rotation, rotation2, Time.deltaTime * 50);
				self.Translate(Vector3.forward * 500 *Time.deltaTime);
				
			}
		}
		else
		{
			var lookpos3 = home.position - self.position;
			var rotation3 = Quaternion.LookRotation(lookpos3);
			self.rotation = Quaternion.Slerp (self.rotation, rotation3, Time.deltaTime * 50);
			self.Translate(Vector3.forward * 500 *Time.deltaTime);
		}
		
	}
}
}
}
