/*
 * Simulates one body that starts as an asteroid and turns into a planet after enough collisions,
 * then grows a population, spends resources, gains intel and sends frigates to colonize or fight
 * other planets. Start randomizes its look, name and timers only when loadscript is 0, so values
 * set beforehand are kept. Update runs the whole simulation each frame, and FixedUpdate measures
 * speed into vel. The trigger callbacks store the touched body in collidedplanet so Update can
 * merge or shatter it. The names held in pwarf, fcplanet and fcolop are looked up by name each
 * frame until found, and sun is refreshed every two seconds through nearestsun.
 */
using UnityEngine;

[System.Serializable]
public class planetbehave : MonoBehaviour
{
	public float speed;
	public int health=100;
	public float size;
	public Color pcolor;
	public Color[] colors;
	public string[] names;
	public Transform dirt;
	public string pname=string.Empty;
	public Transform wfrigate;
	public Transform textshits;
	public Texture ptex1;
	public Texture ptex2;
	public Texture ptex3;
	public Texture ptex4;
	public Texture ptex5;
	public Texture ptex6;
	public Transform warplr;
	public int sp;
	public Transform ast1;
	public Transform ast2;
	public Transform ast3;
	public Transform planet;
	/// <summary>
	/// The string "null" is the sentinel for no pending lookup; Update keeps searching while the
	/// value differs from it.
	/// </summary>
	public string pwarf="null";
	public string pwarn="null";
	public int life=0;
	public Transform coloplr;
	public Transform frigate1;
	public int enemy;
	public int slife=0;
	public int intel;
	public int atwar=0;
	public Transform pwar;
	public Transform lastattacker;
	public int resources;
	public string findattacker="null";
	public Transform fire;
	public int rtimer=0;
	public int ptimer=0;
	public int ptime=0;
	public int rtime=0;
	public int inteltimer=0;
	public int inteltime=0;
	public int planetselected=0;
	public int colonizeing=0;
	public Transform colop;
	public int tex;
	public Transform powner;
	/// <summary>
	/// Set to 1 once collisions reaches ctp; from then on Update shows the planet model and retags
	/// the body "planet2".
	/// </summary>
	public int isplanet=0;
	public int mousex;
	public int mousey;
	public Transform cam;
	public int collisions=0;
	public int camdiff=0;
	public Transform sun;
	public int sizes;
	public int dis;
	public int mousez;
	public Color c1=Color.yellow;
	public Transform ptext;
	public Color c2=Color.red;
	public int addspeed=0;
	public int camdiff2=0;
	public int sdist=0;
	public int vel=0;
	public int minsize=0;
	public int maxsize=0;
	public Vector3 ppos;
	public int orbittime=0;
	public Vector3 lastpos;
	public GameObject collidedplanet;
	public Transform mtransform;
	public Transform distort;
	public Material line;
	public int otime=0;
	/// <summary>
	/// Threshold distance to the sun beyond which the body steers sunward; orbittime is subtracted
	/// from it in Update.
	/// </summary>
	public int msundis=100;
	public int pull=1;
	public int motime=0;
	public int ctp=0;
	public Transform planett;
	public int astt=0;
	public int loadscript=0;
	public Transform realsun;
	public int sundis=0;
	public string pnam=string.Empty;
	/// <summary>
	/// While 1, Update counts sp up to 150 frames and then clears it; the shatter branch requires
	/// it to be 0.
	/// </summary>
	public int np = 1;
	/// <summary>
	/// Both act as one-shot flags: 1 lets Update spawn a frigate, and they reset to 1 once the
	/// spawned frigate is gone.
	/// </summary>
	public int rfrigates = 1;
	public int wfrigates = 1;
	public Transform frigate2;
	public Transform frigater1;
	public Transform frigater2;
	public string fcolop = "null";
	public string fsun = "null";
	public string colopname = string.Empty;
	public string lastattackername = string.Empty;
	public string collidname = string.Empty;
	public string fcplanet = "null";

	public virtual void nearestsun()
	{
		sun = nearestfr();
	}

	/// <summary>
	/// Scans every object tagged "sun" and keeps the one with the smallest squared distance, which
	/// orders the stars the same way as true distance without a square root; returns null when no
	/// star is tagged.
	/// </summary>
	public virtual Transform nearestfr()
	{
		float closestDistSqr= Mathf.Infinity;
		GameObject[] stars= GameObject.FindGameObjectsWithTag("sun");
		Transform closest= null;
		foreach(var star in stars)
		{
			Vector3 toStar= star.transform.position - mtransform.position;
			float dSqrToTarget= toStar.sqrMagnitude;
			if(dSqrToTarget < closestDistSqr)
			{
				closest = star.transform;
				closestDistSqr = dSqrToTarget;
			}
		}
		return closest;
	}

	public virtual void Start()
	{
		if(textshits != null)
		{
			// Sets the label's rotation to x 90, y 0, z 0 one axis at a time, then hides and
			// unparents it so the body's rotation and scale do not carry over.
			Vector3 angles = textshits.eulerAngles;
			angles.y = 0;
			textshits.eulerAngles = angles;
			angles = textshits.eulerAngles;
			angles.x = 90;
			textshits.eulerAngles = angles;
			angles = textshits.eulerAngles;
			angles.z = 0;
			textshits.eulerAngles = angles;
			textshits.active = false;
			textshits.parent = null;
		}
		isplanet = 0;
		if(loadscript == 0)
		{
			// Four random digits, for example "planet0473"; other planets find this body by name.
			name = "planet" + UnityEngine.Random.Range(0, 10) + UnityEngine.Random.Range(0, 10) + UnityEngine.Random.Range(0, 10) + UnityEngine.Random.Range(0, 10);
		}
		InvokeRepeating("nearestsun", 0, 2);
		if(frigate1)
		{
			frigate1.active = false;
		}
		if(loadscript == 0)
		{
			pcolor = colors[UnityEngine.Random.Range(0, colors.Length)];
			pname = names[UnityEngine.Random.Range(0, names.Length)] + UnityEngine.Random.Range(100, 1000);
			astt = UnityEngine.Random.Range(1, 3);
		}
		planet.active = false;
		ast1.active = false;
		ast2.active = false;
		if(loadscript == 0)
		{
			// Integer Random.Range excludes its upper bound, so this yields 1 to 5; as written, 2
			// selects ptex3 and 3 selects ptex2.
			tex = UnityEngine.Random.Range(1, 6);
		}
		ast3.active = false;
		if(tex == 1)
		{
			planet.renderer.material.mainTexture = ptex1;
		}
		if(tex == 3)
		{
			planet.renderer.material.mainTexture = ptex2;
		}
		if(tex == 2)
		{
			planet.renderer.material.mainTexture = ptex3;
		}
		if(tex == 4)
		{
			planet.renderer.material.mainTexture = ptex4;
		}
		if(tex == 5)
		{
			planet.renderer.material.mainTexture = ptex5;
		}
		if(tex == 6)
		{
			planet.renderer.material.mainTexture = ptex6;
		}
		pcolor.a = 1;
		planet.renderer.material.color = pcolor;
		Color color = planet.renderer.material.color;
		color.a = 1;
		planet.renderer.material.color = color;
		// astt picks one asteroid model; Range(1, 3) above gives only 1 or 2.
		if(astt == 1)
		{
			ast1.active = true;
		}
		if(astt == 2)
		{
			ast2.active = true;
		}
		if(astt == 3)
		{
			ast3.active = true;
		}
		mtransform = transform;
		if(loadscript == 0)
		{
			ptime = UnityEngine.Random.Range(100, 200);
			rtime = UnityEngine.Random.Range(100, 300);
			inteltime = UnityEngine.Random.Range(500, 1000);
			resources = UnityEngine.Random.Range(5000, 6000);
			// The orbit threshold starts 10 units beyond the spawn distance to the nearest star,
			// looked up here because InvokeRepeating with a zero delay has not yet set sun.
			nearestsun();
			msundis = (int)(UnityEngine.Vector3.Distance(transform.position, sun.transform.position) + 10);
		}
		if(loadscript == 0)
		{
			// Excludes maxsize; when minsize equals maxsize the result is minsize.
			sizes = UnityEngine.Random.Range(minsize, maxsize);
			motime = UnityEngine.Random.Range(50, 500);
			ctp = UnityEngine.Random.Range(6, 10);
		}
	}
	
	public virtual void FixedUpdate()
	{
		// vel is distance moved per second, for example 0.5 units over a 0.02 s step gives 25; if
		// the position has not changed, vel keeps its previous value.
		if(lastpos != transform.position)
		{
			vel = (int)((mtransform.position-lastpos).magnitude/Time.deltaTime);
			lastpos = mtransform.position;
		}
	}
	 
	public virtual void  Update()
	{
		if(life == 0)
		{
			intel = 0;
		}
		// A population of 1 or less zeroes intel, which in turn ends any war and colonization
		// below.
		if(life<=1)
		{
			intel = 0;
		}
		if(intel<=4)
		{
			// Both sides' pwar are cleared so the opponent stops fighting as well.
			if(pwar)
			{
				planetbehave opponent = (planetbehave)pwar.GetComponent("planetbehave");
				opponent.pwar = null;
				pwar = null;
			}
			colop = null;
		}
		// A duplicate pname gets one random digit appended; this repeats on later frames until no
		// other planet shares the name.
		GameObject[] allplanets= GameObject.FindGameObjectsWithTag("planet2");
		foreach(GameObject pfb in allplanets)
		{
			planetbehave pnsc = (planetbehave)pfb.GetComponent(typeof(planetbehave));
			if(pfb != gameObject && pnsc.pname == pname)
			{
				pname = pname + UnityEngine.Random.Range(0, 10);
			}
		}
		// Requires sun to be set, which happens in Start or through the repeating nearestsun call.
		sundis = (int)UnityEngine.Vector3.Distance(mtransform.position, sun.position);
		if(!string.IsNullOrEmpty(pnam))
		{
			mtransform.name = pnam;
		}
		if(pwarf != "null")
		{
			GameObject found = GameObject.Find(pwarf);
			if(found)
			{
				pwar = found.transform;
				pwarf = "null";
			}
		}
		if(fcplanet != "null")
		{
			GameObject found = GameObject.Find(fcplanet);
			if(found)
			{
				collidedplanet = found;
				fcplanet = "null";
			}
		}
		if(fcolop != "null")
		{
			Debug.Log("Searching colop");
			GameObject found = GameObject.Find(fcolop);
			if(found)
			{
				colop = found.transform;
				fcolop = "null";
			}
		}
		// Destroy takes effect at the end of the frame, so mtransform is still usable for spawning
		// the fire effect.
		if(health <= 0)
		{
			Destroy(gameObject);
			Instantiate(fire, mtransform.position, transform.rotation);
		}
		if(np == 1)
		{
			sp++;
			if(sp >= 150)
			{
				sp = 0;
				np = 0;
			}
		}
		// While a colony target exists, a line is drawn to it and one colonizer frigate is kept
		// alive; its home, colour, target and intel are refreshed every frame.
		if(colop)
		{
			colopname = colop.name;
			LineRenderer lr = (LineRenderer)coloplr.GetComponent(typeof(LineRenderer));
			lr.SetPosition(0, mtransform.position);
			lr.SetPosition(1, colop.transform.position);
			if(rfrigates == 1)
			{
				rfrigates--;
				frigater1 = (Transform)Instantiate(frigate1, mtransform.position, Quaternion.identity);
			}
			if(frigater1)
			{
				rfrigateb rfsc = (rfrigateb)frigater1.GetComponent("rfrigateb");
				rfsc.home = mtransform;
				rfsc.tcolor = pcolor;
				rfsc.target = colop;
				rfsc.intellevel = intel;
				rfsc.hpname = pname;
			}
			else
			{
				// The frigate is gone (Unity null), so the flag is reset and the next frame spawns
				// a new one.
				rfrigates = 1;
			}
		}
		else
		{
			LineRenderer lr = (LineRenderer)coloplr.GetComponent(typeof(LineRenderer));
			// Setting both ends to the origin collapses the line so nothing is drawn.
			lr.SetPosition(0, new Vector3(0, 0, 0));
			lr.SetPosition(1, new Vector3(0, 0, 0));
			colopname = "null";
		}
		if(pwar)
		{
			pwarn = pwar.name;
			if(wfrigates == 1)
			{
				frigater2 = (Transform)Instantiate(frigate2, mtransform.position, Quaternion.identity);
				wfrigates--;
			}
			if(frigater2)
			{
				wfrigate wfsc = (wfrigate)frigater2.GetComponent("wfrigate");
				wfsc.hplanet = transform;
				wfsc.enemy = enemy;
				// The frigate's tag follows this planet's enemy flag; values other than 0 or 1
				// leave the tag unchanged.
				if(enemy == 1)
				{
					frigater2.tag = "enemy";
				}
				else if(enemy == 0)
				{
					frigater2.tag = "friendly";
				}
				wfsc.tplanet = pwar;
				wfsc.hpname = pname;
				wfsc.intel = intel;
			}
			else
			{
				wfrigates = 1;
			}
			LineRenderer lr = (LineRenderer)warplr.GetComponent(typeof(LineRenderer));
			lr.SetPosition(0, pwar.position);
			lr.SetPosition(1, mtransform.position);
		}
		else
		{
			LineRenderer lr = (LineRenderer)warplr.GetComponent(typeof(LineRenderer));
			lr.SetPosition(0, new Vector3(0, 0, 0));
			lr.SetPosition(1, new Vector3(0, 0, 0));
			pwarn = "null";
		}
		// With a population of 1000 or more, intel rises by one every inteltime frames; because
		// the check is intel <= 10, it can reach 11, for example 10 becomes 11 and then stops.
		if(life >= 1000 && intel <= 10)
		{
			inteltimer++;
			if(inteltimer >= inteltime)
			{
				if(intel <= 10)
				{
					intel++;
				}
				inteltimer = 0;
			}
		}
		// slife is set from the sun distance near the end of Update, so this block uses the
		// previous frame's value.
		if(slife == 1)
		{
			rtimer++;
			ptimer++;
			if(resources <= 1)
			{
				slife = 0;
			}
			// Resource drain scales with population bands.
			if(rtimer >= rtime && resources >= 1)
			{
				if(life >= 1 && life <= 10000)
				{
					resources--;
				}
				else if(life >= 1000000)
				{
					if(resources >= 500) resources -= 500; else resources = 0;
				}
				else if(life >= 500000)
				{
					if(resources >= 300) resources -= 300; else resources = 0;
				}
				else if(life >= 100000)
				{
					if(resources >= 200) resources -= 200; else resources = 0;
				}
				else if(life >= 10000)
				{
					if(resources >= 100) resources -= 100; else resources = 0;
				}
				rtimer = 0;
			}
			if(ptimer >= ptime)
			{
				// Small populations double plus one, 0 to 1 to 3 to 7 to 15; after that they grow
				// by half plus 100 with integer division, so 15 becomes 122, until life exceeds
				// 1000000 times sizes.
				if(life <= 10)
				{
					life = life * 2 + 1;
				}
				else if(life <= 1000000 * sizes)
				{
					life = life + life / 2 + 100;
				}
				ptimer = 0;
			}
		}
		else if(slife == 0 && life >= 1)
		{
			// Outside the habitable band, the population shrinks by one each frame.
			life--;
		}
		if(collisions >= ctp)
		{
			isplanet = 1;
		}
		if(isplanet == 1)
		{
			planet.active = true;
			ast1.active = false;
			ast2.active = false;
			ast3.active = false;
			if(textshits != null)
			{
				// The label is unparented, so it is moved onto the body each frame.
				textshits.position = transform.position;
				((TextMesh)textshits.GetComponent(typeof(TextMesh))).text = string.Empty + pname;
				textshits.active = true;
				textshits.renderer.material.color = pcolor;
				Color tcolor = textshits.renderer.material.color;
				tcolor.a = 1;
				textshits.renderer.material.color = tcolor;
			}
			transform.tag = "planet2";
		}
		otime++;
		// orbittime grows by one every motime frames, which lowers the steering threshold msundis
		// - orbittime used further down.
		if(otime >= motime)
		{
			orbittime++;
			otime = 0;
		}
		Vector3 pos = transform.position;
		// Keeps every body on the same fixed y plane.
		pos.y = -476.0171f;
		transform.position = pos;
		// The scale is set uniformly to sizes; size is later recomputed as the sum of the three
		// scale components, so sizes 20 gives size 60.
		Vector3 scale = mtransform.localScale;
		scale.x = sizes;
		mtransform.localScale = scale;
		scale = mtransform.localScale;
		scale.y = sizes;
		mtransform.localScale = scale;
		scale = mtransform.localScale;
		scale.z = sizes;
		mtransform.localScale = scale;
		if(collidedplanet)
		{
			int othersize = 0;
			int othervel = 0;
			planetbehave psc = (planetbehave)collidedplanet.transform.GetComponent(typeof(planetbehave));
			collidname = collidedplanet.name;
			othervel = psc.vel;
			othersize = (int)psc.size;
			// Only the smaller body acts because each side checks whether the other is larger;
			// equal sizes trigger neither branch. For example, sizes 12 (size 36) hitting a body
			// with sizes 30 gives 42 < 75, so the other grows by 12/6 = 2 to 32 and loses 360000
			// life.
			if(!(othersize <= size) && sizes <= 25)
			{
				if(sizes + psc.sizes < 75)
				{
					psc.sizes = (int)(psc.sizes + sizes / 6f);
					psc.resources = psc.resources + resources;
					psc.collisions = psc.collisions + 1;
					if(!(psc.life < size * 10000))
					{
						psc.life = (int)(psc.life - size * 10000);
					}
					else
					{
						psc.life = 0;
					}
					Destroy(gameObject);
					Instantiate(dirt, mtransform.position, transform.rotation);
				}
				else
				{
					psc.sizes = (int)(psc.sizes + sizes / 4f);
					psc.collisions = psc.collisions + 1;
					if(!(psc.life < size * 10000))
					{
						psc.life = (int)(psc.life - size * 10000);
					}
					else
					{
						psc.life = 0;
					}
					psc.resources = psc.resources + resources;
					Destroy(gameObject);
					Instantiate(dirt, mtransform.position, transform.rotation);
				}
			}
			else if(!(othersize <= size) && sizes >= 5 && sizes <= 200 && collidedplanet.tag == "planet2" && mtransform.tag == "planet2" && np == 0)
			{
				int num = UnityEngine.Random.Range(6, 12);
				for(int i = 0; i < num; i++)
				{
					Instantiate(planett, new Vector3(mtransform.position.x + i * 20, mtransform.position.y, mtransform.position.z), Random.rotation);
				}
				Destroy(collidedplanet);
				Instantiate(dirt, mtransform.position, transform.rotation);
				Destroy(gameObject);
			}
		}
		// Caps sizes at 100; the scale was already applied earlier in this frame, so the cap shows
		// in the next frame's scale.
		if(sizes > 100)
		{
			sizes = 100;
		}
		if(life <= 0)
		{
			life = 0;
		}
		if(mtransform.tag == "planet")
		{
			// addspeed rises while the body moves slowly enough and falls otherwise; the >= 0
			// check lets it drop to -1 at the lowest.
			if(vel > 1 && vel < 300 - size)
			{
				addspeed++;
			}
			else if(addspeed >= 0)
			{
				addspeed--;
			}
		}
		else if(mtransform.tag == "planet2")
		{
			if(vel > 1 && vel < 75)
			{
				addspeed++;
			}
			else if(addspeed >= 0)
			{
				addspeed--;
			}
		}
		float sundist = UnityEngine.Vector3.Distance(mtransform.position, sun.position);
		sdist = (int)sundist;
		// Being 300 to 700 units from the sun marks the body as habitable, which drives population
		// growth and resource drain.
		if(sundist >= 300 && sundist <= 700)
		{
			slife = 1;
		}
		else
		{
			slife = 0;
		}
		// Outside the threshold the body turns gradually toward the sun. For example, msundis 410
		// with orbittime 10 steers it whenever it is 400 or more units away.
		if(!(sundist < msundis - orbittime))
		{
			Quaternion toSun = Quaternion.LookRotation(sun.position - mtransform.position);
			mtransform.rotation = UnityEngine.Quaternion.Slerp(mtransform.rotation, toSun, Time.deltaTime * 2);
		}
		if(distort)
		{
			float dist = UnityEngine.Vector3.Distance(distort.transform.position, mtransform.position);
			// Within 150 units of distort, the body turns toward it (pull 1) or away from it (pull
			// 0) at a rate scaled by size. It also takes the current sun distance as the new
			// threshold and restarts orbittime.
			if(!(dist > 150))
			{
				if(pull == 1)
				{
					Quaternion toWell = Quaternion.LookRotation(distort.transform.position - mtransform.position);
					mtransform.rotation = UnityEngine.Quaternion.Slerp(mtransform.rotation, toWell, Time.deltaTime * size);
					msundis = (int)sundist;
				}
				else if(pull == 0)
				{
					Quaternion fromWell = Quaternion.LookRotation(mtransform.position - distort.transform.position);
					mtransform.rotation = UnityEngine.Quaternion.Slerp(mtransform.rotation, fromWell, Time.deltaTime * size);
					msundis = (int)sundist;
				}
				orbittime = 0;
				LineRenderer lr = (LineRenderer)GetComponent(typeof(LineRenderer));
				lr.SetPosition(0, mtransform.position);
				lr.SetPosition(1, distort.transform.position);
				// The later checks overwrite the earlier ones, so the nearest band wins; at
				// distance 80, addspeed / 2 replaces addspeed / 3, and integer division drops
				// fractions.
				if(!(dist > 150) && !(dist <= 50))
				{
					speed = size + addspeed / 3;
				}
				if(!(dist > 100) && !(dist <= 50))
				{
					speed = size + addspeed / 2;
				}
				if(!(dist > 50))
				{
					speed = size + addspeed;
				}
			}
			else
			{
				LineRenderer lr = (LineRenderer)GetComponent(typeof(LineRenderer));
				lr.SetPosition(0, mtransform.position);
				lr.SetPosition(1, mtransform.position);
			}
			// Movement happens only while distort is assigned; planets add a further tenth, for a
			// total of 0.6 of speed per second.
			mtransform.Translate(Vector3.forward * speed / 2 * Time.deltaTime);
			if(mtransform.tag == "planet2")
			{
				mtransform.Translate(Vector3.forward * speed / 10 * Time.deltaTime);
			}
		}
		// Resets speed after moving, so outside the well's range the next frame's move uses size +
		// addspeed / 5.
		speed = size + addspeed / 5;
		// size is recomputed last, so the checks in this frame used the previous frame's size.
		size = mtransform.localScale.x + mtransform.localScale.y + mtransform.localScale.z;
	}
	 
	public virtual void  OnGUI()
	{
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "planet")
		{
			collidedplanet = other.gameObject;
		}
		if(other.gameObject.tag == "planet2")
		{
			collidedplanet = other.gameObject;
		}
		if(other.gameObject.tag == "sun" || other.gameObject.name == "sun")
		{
			// The damage goes to realsun's suns component rather than to the touched object; for
			// example, sizes 20 removes 40 sunhealth.
			suns sunScript = (suns)realsun.GetComponent("suns");
			sunScript.sunhealth = sunScript.sunhealth - sizes * 2;
			Instantiate(fire, mtransform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	 
	public virtual void  OnTriggerExit(Collider other)
	{
		// Asteroid and planet contacts clear the collision target once the bodies separate.
		if(other.gameObject.tag == "planet" || other.gameObject.tag == "planet2")
		{
			collidedplanet = null;
		}
	}
}
