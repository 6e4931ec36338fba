/*
 * Chooses which star models and their companion objects are shown, rerolling three random numbers
 * at start and every 2000 frames. selftype picks one group: 0 to 5 shows sun3's pair, 6 to 10 the
 * sun4 group and 11 to 19 the sun5 group, while sun3 itself always stays active. When binary is 5
 * or more, either the sun1 or the sun2 group is added depending on suntype; below 5 both are
 * hidden. Start also resets Time.timeScale to 1.
 */
using UnityEngine;

[System.Serializable]
public class randomsun : MonoBehaviour
{
	public Transform sun1;
	public Transform sun1f1;
	public Transform sun1f2;
	public Transform sun2;
	public Transform sun2f1;
	public int changetimer=0;
	public Transform sun2f2;
	public int binary=0;
	public int suntype=0;
	public Transform sun3;
	public Transform sun3f1;
	public Transform sun3f2;
	public Transform sun4;
	public Transform sun4f1;
	public Transform sun4f2;
	public Transform sun5;
	public Transform sun5f1;
	public Transform sun5f2;
	public int selftype=0;
	
	public virtual void Start()
	{
		// Integer Range excludes the upper bound, so binary and suntype are 0 to 9 and selftype is
		// 0 to 19.
		binary = UnityEngine.Random.Range(0, 10);
		suntype = UnityEngine.Random.Range(0, 10);
		selftype = UnityEngine.Random.Range(0, 20);
		Time.timeScale = 1;
	}
	 
	public virtual void  Update()
	{
		sun3.active = true;
		changetimer++;
		// The reroll interval is counted in frames, so its length in seconds depends on the frame
		// rate.
		if(changetimer >= 2000)
		{
			changetimer = 0;
			binary = UnityEngine.Random.Range(0, 10);
			suntype = UnityEngine.Random.Range(0, 10);
			selftype = UnityEngine.Random.Range(0, 20);
		}
		if(selftype <= 5 && selftype >= 0)
		{
			sun3f1.active = true;
			sun3f2.active = true;
			sun4.active = false;
			sun4f1.active = false;
			sun4f2.active = false;
			sun5.active = false;
			sun5f1.active = false;
			sun5f2.active = false;
		}
		else if(selftype <= 10 && selftype >= 6)
		{
			sun3f1.active = false;
			sun3f2.active = false;
			sun4.active = true;
			sun4f1.active = true;
			sun4f2.active = true;
			sun5.active = false;
			sun5f1.active = false;
			sun5f2.active = false;
		}
		else if(selftype <= 20 && selftype >= 11)
		{
			sun3f1.active = false;
			sun3f2.active = false;
			sun4.active = false;
			sun4f1.active = false;
			sun4f2.active = false;
			sun5.active = true;
			sun5f1.active = true;
			sun5f2.active = true;
		}
		if(binary >= 5)
		{
			if(suntype >= 5)
			{
				sun1.active = true;
				sun1f1.active = true;
				sun1f2.active = true;
				sun2f1.active = false;
				sun2f2.active = false;
				sun2.active = false;
			}
			else
			{
				sun1.active = false;
				sun1f1.active = false;
				sun1f2.active = false;
				sun2f1.active = true;
				sun2f2.active = true;
				sun2.active = true;
			}
		}
		else
		{
			sun1.active = false;
			sun1f1.active = false;
			sun1f2.active = false;
			sun2f1.active = false;
			sun2f2.active = false;
			sun2.active = false;
		}
	}
}
