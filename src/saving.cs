/*
 * Saves and restores a game world as text files under Application.persistentDataPath/save, with
 * three slots whose file names differ only by a suffix. Update drives everything each frame: it
 * rebuilds the slot paths and file-existence flags through savepaths, runs every load method when
 * loads is 1, runs every save method once savingtimer reaches 1000, and rereads load.txt for the
 * slot and load flag. Writers put each value on its own line followed by a blank line, and readers
 * take every second line back. Planet and asteroid entries also open with a --- line, so their
 * values sit at odd indices, while spawner and sun values sit at even ones. Start consumes a
 * one-time request from loadgame.txt and then blanks that file.
 */
using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity serializes these public fields, so values set in the inspector replace the constructor
/// defaults when the component is loaded.
/// </summary>
[Serializable]
public class saving : MonoBehaviour
{
	/// <summary>
	/// Update writes every file once this reaches 1000 and then sets it back to 0; nothing in this
	/// class increments it.
	/// </summary>
	public int savingtimer;
	/// <summary>
	/// Filled by save2 from objects tagged "planet" and written to the asteroid file saved2; pla
	/// below uses the other tag.
	/// </summary>
	public GameObject[] pla2;
	/// <summary>
	/// Filled by save from objects tagged "planet2", which go to the planets file save1.
	/// </summary>
	public GameObject[] pla;
	/// <summary>
	/// Template that load2 clones once for each asteroid entry.
	/// </summary>
	public Transform ast;
	/// <summary>
	/// Carries the suns component that save7 writes and load7 fills.
	/// </summary>
	public Transform sun;
	/// <summary>
	/// spawn1 to spawn4 each carry a spawnscript; save3 to save6 and load3 to load6 pair with them
	/// in that order.
	/// </summary>
	public Transform spawn1;
	public Transform spawn2;
	public Transform spawn3;
	public Transform spawn4;
	/// <summary>
	/// savepaths sets these to 1 when all seven data files of a slot exist; it never sets them back
	/// to 0.
	/// </summary>
	public int sslot1e;
	public int sslot2e;
	public int sslot3e;
	/// <summary>
	/// When 1, the next Update runs load1 to load7 and then sets it to 0. It is set by loadgames
	/// from loadgame.txt and by Update from load.txt.
	/// </summary>
	public int loads;
	public int exists;
	/// <summary>
	/// Slot 0 uses plain file names, slot 1 adds a 2 and slot 2 adds a 3, so spawn1.txt becomes
	/// spawn12.txt or spawn13.txt.
	/// </summary>
	public int saveslot;
	public string directory;
	public string saved3;
	public string saved4;
	public string saved5;
	public string saved6;
	public string saved7;
	public string saved2;
	public string save1;
	public string loadd;
	/// <summary>
	/// Fixed paths for each slot whatever saveslot is, stored as object and cast back to string for
	/// the File.Exists checks.
	/// </summary>
	public object s1saved2;
	public object s1save1;
	public object s1loadd;
	public object s1saved3;
	public object s1saved4;
	public object s1saved5;
	public object s1saved6;
	public object s1saved7;
	public object s2saved2;
	public object s2save1;
	public object s2loadd;
	public object s2saved3;
	public object s2saved4;
	public object s2saved5;
	public object s2saved6;
	public object s2saved7;
	public object s3saved2;
	public object s3save1;
	public object s3loadd;
	public object s3saved3;
	public object s3saved4;
	public object s3saved5;
	public object s3saved6;
	public object s3saved7;
	public float floats;
	/// <summary>
	/// Template that load1 clones once for each planet entry.
	/// </summary>
	public Transform asttt;
	public Transform planet;
	/// <summary>
	/// Whole-number x and z of the last planet read by load1; ax and az hold the same for
	/// asteroids.
	/// </summary>
	public int x1;
	/// <summary>
	/// Fixed height for every planet and asteroid clone, because the files store only x and z.
	/// </summary>
	public float x2;
	public int x3;
	/// <summary>
	/// Each load method reopens its reader into one of these fields and closes it after reading.
	/// </summary>
	public StreamReader sr;
	public StreamReader sr2;
	public StreamReader sr6;
	public StreamReader sr4;
	public StreamReader sr5;
	public TextReader sr10;
	public int ax;
	public int az;
	public StreamReader sr3;
	public Transform astr;
	public saving()
	{
		// These defaults are relative paths. savepaths replaces them with absolute ones on every
		// Update, so only code that runs earlier sees them.
		directory = "/save";
		saved3 = "save/spawn1.txt";
		saved4 = "save/spawn2.txt";
		saved5 = "save/spawn3.txt";
		saved6 = "save/spawn4.txt";
		saved7 = "save/sun.txt";
		saved2 = "save/astroids.txt";
		save1 = "save/planets.txt";
		loadd = "save/load.txt";
		x2 = -476.0171f;
	}

	public virtual void loadgames()
	{
		// Start calls this only when the file exists. Index 2 must exist, so a file with fewer
		// than three lines throws IndexOutOfRange.
		sr2 = File.OpenText(Application.persistentDataPath + "/save/loadgame.txt");
		string s = sr2.ReadToEnd();
		sr2.Close();
		string[] array = ((s).Split(new char[]{"\n"[0]}));
		// Slots 0, 1 and 2 select file sets. Any other value leaves the paths from the last valid
		// slot in place. An empty value, as saveld leaves it, reads as 0: no load is pending.
		int.TryParse(array[0], out saveslot);
		// A value of 1 makes the first Update load every file of the chosen slot.
		int.TryParse(array[2], out loads);
	}

	public virtual void saveld()
	{
		// Blanks loadgame.txt so the next loadgames reads empty values, which TryParse turns into
		// 0, and the request does not replay on every start.
		StreamWriter w = new StreamWriter(Application.persistentDataPath + "/save/loadgame.txt");
		// These two calls leave at least four line breaks, enough that index 2 exists and holds an
		// empty string.
		w.WriteLine("\n");
		w.WriteLine("\n");
		w.Flush();
		w.Close();
	}

	public virtual void Start()
	{
		if ((File.Exists(Application.persistentDataPath + "/save/loadgame.txt")))
		{
			// The pending request is read before it is blanked. In the reverse order loadgames
			// would see only empty lines and never trigger a load.
			loadgames();
			saveld();
		}
		// Replaces the relative constructor value before the check, so the test uses the real
		// folder.
		directory = Application.persistentDataPath + "/save";
		if ((!Directory.Exists(directory)))
		{
			// On a first run the folder is created and the planet and asteroid files are written
			// at once. savepaths has not run yet, so these writes use save1 and saved2 as they
			// stand here, not the absolute paths savepaths builds.
			Directory.CreateDirectory(directory);
			save();
			save2();
		}
	}

	public virtual void savepaths()
	{
		// Called every frame by Update, so the save paths always follow the current saveslot. The
		// save methods use these fields; the load methods pick their files from saveslot directly.
		directory = Application.persistentDataPath + "/save";
		if ((saveslot == 0))
		{
			saved2 = Application.persistentDataPath + "/save/astroids.txt";
			save1 = Application.persistentDataPath + "/save/planets.txt";
			loadd = Application.persistentDataPath + "/save/load.txt";
			saved3 = Application.persistentDataPath + "/save/spawn1.txt";
			saved4 = Application.persistentDataPath + "/save/spawn2.txt";
			saved5 = Application.persistentDataPath + "/save/spawn3.txt";
			saved6 = Application.persistentDataPath + "/save/spawn4.txt";
			saved7 = Application.persistentDataPath + "/save/sun.txt";
		}
		else if ((saveslot == 1))
		{
			saved2 = Application.persistentDataPath + "/save/astroids2.txt";
			save1 = Application.persistentDataPath + "/save/planets2.txt";
			// load.txt is shared by all slots; only the data files carry the suffix.
			loadd = Application.persistentDataPath + "/save/load.txt";
			saved3 = Application.persistentDataPath + "/save/spawn12.txt";
			saved4 = Application.persistentDataPath + "/save/spawn22.txt";
			saved5 = Application.persistentDataPath + "/save/spawn32.txt";
			saved6 = Application.persistentDataPath + "/save/spawn42.txt";
			saved7 = Application.persistentDataPath + "/save/sun2.txt";
		}
		else if ((saveslot == 2))
		{
			saved2 = Application.persistentDataPath + "/save/astroids3.txt";
			save1 = Application.persistentDataPath + "/save/planets3.txt";
			loadd = Application.persistentDataPath + "/save/load.txt";
			saved3 = Application.persistentDataPath + "/save/spawn13.txt";
			saved4 = Application.persistentDataPath + "/save/spawn23.txt";
			saved5 = Application.persistentDataPath + "/save/spawn33.txt";
			saved6 = Application.persistentDataPath + "/save/spawn43.txt";
			saved7 = Application.persistentDataPath + "/save/sun3.txt";
		}
		// Paths for all three slots are built on every call, so the flags below cover every slot
		// and not only the active one.
		s1saved2 = Application.persistentDataPath + "/save/astroids.txt";
		s1save1 = Application.persistentDataPath + "/save/planets.txt";
		s1loadd = Application.persistentDataPath + "/save/load.txt";
		s1saved3 = Application.persistentDataPath + "/save/spawn1.txt";
		s1saved4 = Application.persistentDataPath + "/save/spawn2.txt";
		s1saved5 = Application.persistentDataPath + "/save/spawn3.txt";
		s1saved6 = Application.persistentDataPath + "/save/spawn4.txt";
		s1saved7 = Application.persistentDataPath + "/save/sun.txt";
		s2saved2 = Application.persistentDataPath + "/save/astroids2.txt";
		s2save1 = Application.persistentDataPath + "/save/planets2.txt";
		s2loadd = Application.persistentDataPath + "/save/load.txt";
		s2saved3 = Application.persistentDataPath + "/save/spawn12.txt";
		s2saved4 = Application.persistentDataPath + "/save/spawn22.txt";
		s2saved5 = Application.persistentDataPath + "/save/spawn32.txt";
		s2saved6 = Application.persistentDataPath + "/save/spawn42.txt";
		s2saved7 = Application.persistentDataPath + "/save/sun2.txt";
		s3saved2 = Application.persistentDataPath + "/save/astroids3.txt";
		s3save1 = Application.persistentDataPath + "/save/planets3.txt";
		s3loadd = Application.persistentDataPath + "/save/load.txt";
		s3saved3 = Application.persistentDataPath + "/save/spawn13.txt";
		s3saved4 = Application.persistentDataPath + "/save/spawn23.txt";
		s3saved5 = Application.persistentDataPath + "/save/spawn33.txt";
		s3saved6 = Application.persistentDataPath + "/save/spawn43.txt";
		s3saved7 = Application.persistentDataPath + "/save/sun3.txt";
		// The flag becomes 1 only when all seven data files of the s1 set, the one saveslot 0
		// uses, exist; load.txt is not checked. If a file later disappears the flag stays 1.
		if ((File.Exists((string)s1saved2)))
		{
			if ((File.Exists((string)s1save1)))
			{
				if ((File.Exists((string)s1saved3)))
				{
					if ((File.Exists((string)s1saved4)))
					{
						if ((File.Exists((string)s1saved5)))
						{
							if ((File.Exists((string)s1saved6)))
							{
								if ((File.Exists((string)s1saved7)))
								{
									sslot1e = 1;
								}
							}
						}
					}
				}
			}
		}
		// Same test for the s2 set, the files saveslot 1 uses.
		if ((File.Exists((string)s2saved2)))
		{
			if ((File.Exists((string)s2save1)))
			{
				if ((File.Exists((string)s2saved3)))
				{
					if ((File.Exists((string)s2saved4)))
					{
						if ((File.Exists((string)s2saved5)))
						{
							if ((File.Exists((string)s2saved6)))
							{
								if ((File.Exists((string)s2saved7)))
								{
									sslot2e = 1;
								}
							}
						}
					}
				}
			}
		}
		// Same test for the s3 set, the files saveslot 2 uses.
		if ((File.Exists((string)s3saved2)))
		{
			if ((File.Exists((string)s3save1)))
			{
				if ((File.Exists((string)s3saved3)))
				{
					if ((File.Exists((string)s3saved4)))
					{
						if ((File.Exists((string)s3saved5)))
						{
							if ((File.Exists((string)s3saved6)))
							{
								if ((File.Exists((string)s3saved7)))
								{
									sslot3e = 1;
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		// Recreates the folder if it has gone, so the StreamWriter calls below do not fail on a
		// missing directory.
		if ((!Directory.Exists(directory)))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/save");
		}
		// Paths are refreshed before saving so that the writes go to the files of the current
		// slot.
		savepaths();
		// Loads run in this order: planets, asteroids, the four spawners, then the sun. A read or
		// parse error throws before loads is reset, so the load is tried again on the next frame.
		if ((loads == 1))
		{
			load1();
			load2();
			load3();
			load4();
			load5();
			load6();
			load7();
			loads = 0;
		}
		if ((savingtimer >= 1000))
		{
			// Every file is rewritten together, and each StreamWriter replaces the old contents of
			// its file.
			save();
			save2();
			save3();
			save4();
			save5();
			save6();
			save7();
			savingtimer = 0;
		}
		// Read on every frame while the file exists. The values sit at indices 1 and 3, and
		// int.Parse throws if either is missing or not a whole number. The load check above has
		// already run, so a slot and flag read here take effect on the next frame.
		if ((File.Exists(loadd)))
		{
			TextReader text = null;
			text = File.OpenText(loadd);
			string s = text.ReadToEnd();
			text.Close();
			string[] array = ((s).Split(new char[]{"\n"[0]}));
			saveslot = int.Parse(array[1]);
			loads = int.Parse(array[3]);
		}
	}

	public virtual void save3()
	{
		// Writes the eight counters of spawn1's spawnscript. Each value is followed by a blank
		// line, so load3 finds them at indices 0, 2, 4 and so on up to 14.
		StreamWriter w = new StreamWriter(saved3);
		spawnscript spawnscript2 = (spawnscript)(spawn1.GetComponent(typeof(spawnscript)));
		w.WriteLine(spawnscript2.spawning + "\n");
		w.WriteLine(spawnscript2.spawntimer + "\n");
		w.WriteLine(spawnscript2.maxammount + "\n");
		w.WriteLine(spawnscript2.spawnrate + "\n");
		w.WriteLine(spawnscript2.maxrocks + "\n");
		w.WriteLine(spawnscript2.currentrocks + "\n");
		w.WriteLine(spawnscript2.maxplanets + "\n");
		w.WriteLine(spawnscript2.currentplanets + "\n");
		w.Flush();
		w.Close();
	}

	public virtual void save4()
	{
		// Same layout as save3, for spawn2, read back by load4.
		StreamWriter w = new StreamWriter(saved4);
		spawnscript spawnscript2 = (spawnscript)(spawn2.GetComponent(typeof(spawnscript)));
		w.WriteLine(spawnscript2.spawning + "\n");
		w.WriteLine(spawnscript2.spawntimer + "\n");
		w.WriteLine(spawnscript2.maxammount + "\n");
		w.WriteLine(spawnscript2.spawnrate + "\n");
		w.WriteLine(spawnscript2.maxrocks + "\n");
		w.WriteLine(spawnscript2.currentrocks + "\n");
		w.WriteLine(spawnscript2.maxplanets + "\n");
		w.WriteLine(spawnscript2.currentplanets + "\n");
		w.Flush();
		w.Close();
	}

	public virtual void save5()
	{
		// Same layout as save3, for spawn3, read back by load5.
		StreamWriter w = new StreamWriter(saved5);
		spawnscript spawnscript2 = (spawnscript)(spawn3.GetComponent(typeof(spawnscript)));
		w.WriteLine(spawnscript2.spawning + "\n");
		w.WriteLine(spawnscript2.spawntimer + "\n");
		w.WriteLine(spawnscript2.maxammount + "\n");
		w.WriteLine(spawnscript2.spawnrate + "\n");
		w.WriteLine(spawnscript2.maxrocks + "\n");
		w.WriteLine(spawnscript2.currentrocks + "\n");
		w.WriteLine(spawnscript2.maxplanets + "\n");
		w.WriteLine(spawnscript2.currentplanets + "\n");
		w.Flush();
		w.Close();
	}

	public virtual void save6()
	{
		// Same layout as save3, for spawn4, read back by load6.
		StreamWriter w = new StreamWriter(saved6);
		spawnscript spawnscript2 = (spawnscript)(spawn4.GetComponent(typeof(spawnscript)));
		w.WriteLine(spawnscript2.spawning + "\n");
		w.WriteLine(spawnscript2.spawntimer + "\n");
		w.WriteLine(spawnscript2.maxammount + "\n");
		w.WriteLine(spawnscript2.spawnrate + "\n");
		w.WriteLine(spawnscript2.maxrocks + "\n");
		w.WriteLine(spawnscript2.currentrocks + "\n");
		w.WriteLine(spawnscript2.maxplanets + "\n");
		w.WriteLine(spawnscript2.currentplanets + "\n");
		w.Flush();
		w.Close();
	}

	public virtual void save7()
	{
		// Seven fields of the suns component, which load7 reads at indices 0 to 12 in steps of 2.
		StreamWriter w = new StreamWriter(saved7);
		suns suns2 = (suns)(sun.GetComponent(typeof(suns)));
		w.WriteLine(suns2.sunhealth + "\n");
		w.WriteLine(suns2.years + "\n");
		w.WriteLine(suns2.yeartimer + "\n");
		w.WriteLine(suns2.binary + "\n");
		w.WriteLine(suns2.sun1type + "\n");
		w.WriteLine(suns2.sun2type + "\n");
		w.WriteLine(suns2.backgroundtype + "\n");
		w.Flush();
		w.Close();
	}

	public virtual void save2()
	{
		// FindGameObjectsWithTag returns only active objects, so inactive ones are not written.
		pla2 = GameObject.FindGameObjectsWithTag("planet");
		StreamWriter w = new StreamWriter(saved2);
		GameObject body;
		for (int i = 0; i < pla2.Length; i++)
		{
			body = pla2[i];
			planetbehave planetbehave2 = (planetbehave)body.GetComponent(typeof(planetbehave));
			// The --- marker opens each entry and load2 splits the file on it. Because the marker
			// line ends in a line break, values land at odd indices: x at 1, z at 3, health 5,
			// astt 7, sizes 9, name 11 and the Euler angles at 13, 15 and 17.
			w.WriteLine("---");
			w.WriteLine(body.transform.position.x + "\n");
			w.WriteLine(body.transform.position.z + "\n");
			w.WriteLine(planetbehave2.health + "\n");
			w.WriteLine(planetbehave2.astt + "\n");
			w.WriteLine(planetbehave2.sizes + "\n");
			w.WriteLine(body.transform.name + "\n");
			w.WriteLine(body.transform.eulerAngles.x + "\n");
			w.WriteLine(body.transform.eulerAngles.y + "\n");
			w.WriteLine(body.transform.eulerAngles.z + "\n");
		}
		w.Flush();
		w.Close();
	}

	public virtual void save()
	{
		// Planets tagged "planet2" go to save1, which load1 reads back.
		pla = GameObject.FindGameObjectsWithTag("planet2");
		StreamWriter w = new StreamWriter(save1);
		GameObject body;
		for (int i = 0; i < pla.Length; i++)
		{
			body = pla[i];
			planetbehave planetbehave2 = (planetbehave)body.GetComponent(typeof(planetbehave));
			// Field k in write order lands at index 2k+1 after splitting, so pname, the third
			// value, is at 5, and the last Euler angle, the 48th, is at 95. load1 depends on this
			// exact order, and inserting a line shifts every later index.
			w.WriteLine("---");
			w.WriteLine(body.transform.position.x + "\n");
			w.WriteLine(body.transform.position.z + "\n");
			w.WriteLine(planetbehave2.pname + "\n");
			w.WriteLine(planetbehave2.health + "\n");
			// Color.ToString gives text such as RGBA(0.500, 0.200, 1.000, 1.000), which ParseColor
			// turns back into a Color.
			w.WriteLine(planetbehave2.pcolor + "\n");
			w.WriteLine(planetbehave2.life + "\n");
			w.WriteLine(planetbehave2.enemy + "\n");
			w.WriteLine(planetbehave2.slife + "\n");
			w.WriteLine(planetbehave2.intel + "\n");
			w.WriteLine(planetbehave2.atwar + "\n");
			w.WriteLine(planetbehave2.lastattacker + "\n");
			w.WriteLine(planetbehave2.resources + "\n");
			w.WriteLine(planetbehave2.rtimer + "\n");
			w.WriteLine(planetbehave2.ptimer + "\n");
			w.WriteLine(planetbehave2.rtime + "\n");
			w.WriteLine(planetbehave2.ptime + "\n");
			w.WriteLine(planetbehave2.inteltimer + "\n");
			w.WriteLine(planetbehave2.inteltime + "\n");
			w.WriteLine(planetbehave2.colonizeing + "\n");
			w.WriteLine(planetbehave2.colopname + "\n");
			w.WriteLine(planetbehave2.tex + "\n");
			w.WriteLine(planetbehave2.isplanet + "\n");
			w.WriteLine(planetbehave2.collisions + "\n");
			w.WriteLine(planetbehave2.camdiff + "\n");
			w.WriteLine(planetbehave2.sun + "\n");
			w.WriteLine(planetbehave2.sizes + "\n");
			w.WriteLine(planetbehave2.dis + "\n");
			w.WriteLine(planetbehave2.addspeed + "\n");
			w.WriteLine(planetbehave2.camdiff2 + "\n");
			w.WriteLine(planetbehave2.sdist + "\n");
			w.WriteLine(planetbehave2.vel + "\n");
			w.WriteLine(planetbehave2.minsize + "\n");
			w.WriteLine(planetbehave2.maxsize + "\n");
			w.WriteLine(planetbehave2.ppos + "\n");
			w.WriteLine(planetbehave2.orbittime + "\n");
			w.WriteLine(planetbehave2.lastpos + "\n");
			w.WriteLine(planetbehave2.collidname + "\n");
			w.WriteLine(planetbehave2.otime + "\n");
			w.WriteLine(planetbehave2.msundis + "\n");
			w.WriteLine(planetbehave2.motime + "\n");
			w.WriteLine(planetbehave2.ctp + "\n");
			w.WriteLine(planetbehave2.astt + "\n");
			// Written at index 85 but not read back; load1 rebuilds the rotation from the Euler
			// angles at the end of the entry.
			w.WriteLine(body.transform.rotation + "\n");
			w.WriteLine(body.name + "\n");
			w.WriteLine(planetbehave2.pwarn + "\n");
			w.WriteLine(body.transform.eulerAngles.x + "\n");
			w.WriteLine(body.transform.eulerAngles.y + "\n");
			w.WriteLine(body.transform.eulerAngles.z + "\n");
		}
		w.Flush();
		w.Close();
	}

	public virtual void load1()
	{
		// With a slot outside 0 to 2, sr keeps its previous value, either null or an already
		// closed reader, and ReadToEnd throws.
		if ((saveslot == 0))
		{
			sr = File.OpenText(Application.persistentDataPath + "/save/planets.txt");
		}
		else if ((saveslot == 1))
		{
			sr = File.OpenText(Application.persistentDataPath + "/save/planets2.txt");
		}
		else if ((saveslot == 2))
		{
			sr = File.OpenText(Application.persistentDataPath + "/save/planets3.txt");
		}
		// Turning --- into a backtick lets a one-character split separate the entries. The text
		// before the first marker becomes an empty chunk, so array.Length is one more than the
		// number of planets.
		string s = ((sr.ReadToEnd()).Replace("---", "`"));
		sr.Close();
		string[] array = ((s).Split(new char[]{"`"[0]}));
		Debug.Log("There are " + array.Length + " planet entries");
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = ((array[i]).Split(new char[]{"\n"[0]}));
			// A chunk with fewer than two lines holds no data. The leading empty chunk always
			// lands here, and an empty file yields only that chunk, so nothing is loaded.
			if ((array2.Length < 2))
			{
				Debug.Log("Planet " + i + " only had " + array2.Length + " lines - skipping");
			}
			else
			{
				// A saved x of 12.75 is parsed as a float and then reduced to a whole number, so
				// clones sit on whole-number x and z, at height x2.
				x1 = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[1]));
				x3 = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[3]));
				Quaternion quaternion = default(Quaternion);
				Vector3 vector = default(Vector3);
				// The Euler angles are the last three values of the entry, at indices 91, 93 and
				// 95, also reduced to whole numbers.
				vector.x = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[91]));
				vector.y = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[93]));
				vector.z = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[95]));
				quaternion.x = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[91]));
				quaternion.y = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[93]));
				quaternion.z = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[95]));
				// The rotation passed to Instantiate is replaced on the next line, where
				// eulerAngles is set from the same values.
				planet = (Transform)Instantiate(asttt, new Vector3(x1, x2, x3), quaternion);
				planet.eulerAngles = vector;
				planetbehave planetbehave2 = (planetbehave)planet.GetComponent(typeof(planetbehave));
				planetbehave2.pname = array2[5];
				// int.Parse throws on text such as 3.5 or an empty line. An exception here ends
				// the whole load, and later entries are not created.
				planetbehave2.health = int.Parse(array2[7]);
				planetbehave2.pcolor = ParseColor(array2[9]);
				planetbehave2.life = int.Parse(array2[11]);
				planetbehave2.enemy = int.Parse(array2[13]);
				planetbehave2.slife = int.Parse(array2[15]);
				planetbehave2.intel = int.Parse(array2[17]);
				planetbehave2.atwar = int.Parse(array2[19]);
				// Some saved values go into string fields with other names: lastattacker into
				// findattacker, colopname into fcolop, sun into fsun, collidname into fcplanet and
				// pwarn into pwarf.
				planetbehave2.findattacker = array2[21];
				planetbehave2.resources = int.Parse(array2[23]);
				planetbehave2.rtimer = int.Parse(array2[25]);
				planetbehave2.ptimer = int.Parse(array2[27]);
				planetbehave2.rtime = int.Parse(array2[29]);
				planetbehave2.ptime = int.Parse(array2[31]);
				planetbehave2.inteltimer = int.Parse(array2[33]);
				planetbehave2.inteltime = int.Parse(array2[35]);
				planetbehave2.colonizeing = int.Parse(array2[37]);
				planetbehave2.fcolop = array2[39];
				planetbehave2.tex = int.Parse(array2[41]);
				planetbehave2.isplanet = int.Parse(array2[43]);
				planetbehave2.collisions = int.Parse(array2[45]);
				// Index 47 (camdiff) is skipped here, as are 57 (camdiff2), 67 (ppos), 71
				// (lastpos) and 85 (rotation).
				planetbehave2.fsun = array2[49];
				planetbehave2.sizes = int.Parse(array2[51]);
				planetbehave2.dis = int.Parse(array2[53]);
				planetbehave2.addspeed = int.Parse(array2[55]);
				planetbehave2.sdist = int.Parse(array2[59]);
				planetbehave2.vel = int.Parse(array2[61]);
				planetbehave2.minsize = int.Parse(array2[63]);
				planetbehave2.maxsize = int.Parse(array2[65]);
				planetbehave2.orbittime = int.Parse(array2[69]);
				planetbehave2.fcplanet = array2[73];
				planetbehave2.otime = int.Parse(array2[75]);
				planetbehave2.msundis = int.Parse(array2[77]);
				planetbehave2.motime = int.Parse(array2[79]);
				planetbehave2.ctp = int.Parse(array2[81]);
				planetbehave2.astt = int.Parse(array2[83]);
				planetbehave2.pwarf = array2[89];
				planetbehave2.pnam = array2[87];
				// Index 87 holds the object name written by save and becomes both pnam and the
				// clone's name.
				planet.name = array2[87];
			}
		}
	}

	public virtual void load3()
	{
		if ((saveslot == 0))
		{
			// The file comes from saveslot as in load1. There is no marker line, so values sit at
			// even indices.
			sr2 = File.OpenText(Application.persistentDataPath + "/save/spawn1.txt");
		}
		else if ((saveslot == 1))
		{
			sr2 = File.OpenText(Application.persistentDataPath + "/save/spawn12.txt");
		}
		else if ((saveslot == 2))
		{
			sr2 = File.OpenText(Application.persistentDataPath + "/save/spawn13.txt");
		}
		// Looks the component up by its type name; the later field writes need spawn1 to carry a
		// spawnscript.
		spawnscript spawnscript2 = (spawnscript)spawn1.GetComponent("spawnscript");
		string s = sr2.ReadToEnd();
		sr2.Close();
		string[] array = ((s).Split(new char[]{"\n"[0]}));
		spawnscript2.spawning = int.Parse(array[0]);
		spawnscript2.spawntimer = int.Parse(array[2]);
		spawnscript2.maxammount = int.Parse(array[4]);
		spawnscript2.spawnrate = int.Parse(array[6]);
		spawnscript2.maxrocks = int.Parse(array[8]);
		spawnscript2.currentrocks = int.Parse(array[10]);
		spawnscript2.maxplanets = int.Parse(array[12]);
		spawnscript2.currentplanets = int.Parse(array[14]);
	}

	public virtual void load4()
	{
		if ((saveslot == 0))
		{
			sr6 = File.OpenText(Application.persistentDataPath + "/save/spawn2.txt");
		}
		else if ((saveslot == 1))
		{
			sr6 = File.OpenText(Application.persistentDataPath + "/save/spawn22.txt");
		}
		else if ((saveslot == 2))
		{
			sr6 = File.OpenText(Application.persistentDataPath + "/save/spawn23.txt");
		}
		// Same parsing as load3, for spawn2 and its slot file.
		spawnscript spawnscript2 = (spawnscript)spawn2.GetComponent("spawnscript");
		string s = sr6.ReadToEnd();
		sr6.Close();
		string[] array = ((s).Split(new char[]{"\n"[0]}));
		spawnscript2.spawning = int.Parse(array[0]);
		spawnscript2.spawntimer = int.Parse(array[2]);
		spawnscript2.maxammount = int.Parse(array[4]);
		spawnscript2.spawnrate = int.Parse(array[6]);
		spawnscript2.maxrocks = int.Parse(array[8]);
		spawnscript2.currentrocks = int.Parse(array[10]);
		spawnscript2.maxplanets = int.Parse(array[12]);
		spawnscript2.currentplanets = int.Parse(array[14]);
	}

	public virtual void load5()
	{
		if ((saveslot == 0))
		{
			sr4 = File.OpenText(Application.persistentDataPath + "/save/spawn3.txt");
		}
		else if ((saveslot == 1))
		{
			sr4 = File.OpenText(Application.persistentDataPath + "/save/spawn32.txt");
		}
		else if ((saveslot == 2))
		{
			sr4 = File.OpenText(Application.persistentDataPath + "/save/spawn33.txt");
		}
		// Same parsing as load3, for spawn3 and its slot file.
		spawnscript spawnscript2 = (spawnscript)spawn3.GetComponent("spawnscript");
		string s = sr4.ReadToEnd();
		sr4.Close();
		string[] array = ((s).Split(new char[]{"\n"[0]}));
		spawnscript2.spawning = int.Parse(array[0]);
		spawnscript2.spawntimer = int.Parse(array[2]);
		spawnscript2.maxammount = int.Parse(array[4]);
		spawnscript2.spawnrate = int.Parse(array[6]);
		spawnscript2.maxrocks = int.Parse(array[8]);
		spawnscript2.currentrocks = int.Parse(array[10]);
		spawnscript2.maxplanets = int.Parse(array[12]);
		spawnscript2.currentplanets = int.Parse(array[14]);
	}

	public virtual void load6()
	{
		if ((saveslot == 0))
		{
			sr5 = File.OpenText(Application.persistentDataPath + "/save/spawn4.txt");
		}
		else if ((saveslot == 1))
		{
			sr5 = File.OpenText(Application.persistentDataPath + "/save/spawn42.txt");
		}
		else if ((saveslot == 2))
		{
			sr5 = File.OpenText(Application.persistentDataPath + "/save/spawn43.txt");
		}
		// Same parsing as load3, for spawn4 and its slot file.
		spawnscript spawnscript2 = (spawnscript)spawn4.GetComponent("spawnscript");
		string s = sr5.ReadToEnd();
		sr5.Close();
		string[] array = ((s).Split(new char[]{"\n"[0]}));
		spawnscript2.spawning = int.Parse(array[0]);
		spawnscript2.spawntimer = int.Parse(array[2]);
		spawnscript2.maxammount = int.Parse(array[4]);
		spawnscript2.spawnrate = int.Parse(array[6]);
		spawnscript2.maxrocks = int.Parse(array[8]);
		spawnscript2.currentrocks = int.Parse(array[10]);
		spawnscript2.maxplanets = int.Parse(array[12]);
		spawnscript2.currentplanets = int.Parse(array[14]);
	}

	public virtual void load7()
	{
		if ((saveslot == 0))
		{
			sr10 = File.OpenText(Application.persistentDataPath + "/save/sun.txt");
		}
		else if ((saveslot == 1))
		{
			sr10 = File.OpenText(Application.persistentDataPath + "/save/sun2.txt");
		}
		else if ((saveslot == 2))
		{
			sr10 = File.OpenText(Application.persistentDataPath + "/save/sun3.txt");
		}
		suns suns2 = (suns)sun.GetComponent(typeof(suns));
		string s = sr10.ReadToEnd();
		sr10.Close();
		string[] array = ((s).Split(new char[]{"\n"[0]}));
		// Indices 0 to 12 match the seven lines that save7 writes.
		suns2.sunhealth = int.Parse(array[0]);
		suns2.years = int.Parse(array[2]);
		suns2.yeartimer = int.Parse(array[4]);
		suns2.binary = int.Parse(array[6]);
		suns2.sun1type = int.Parse(array[8]);
		suns2.sun2type = int.Parse(array[10]);
		suns2.backgroundtype = int.Parse(array[12]);
	}

	public virtual void load2()
	{
		if ((saveslot == 0))
		{
			// Reads the asteroid file of the current slot, in the entry format save2 writes; the
			// empty chunk rules match load1.
			sr3 = File.OpenText(Application.persistentDataPath + "/save/astroids.txt");
		}
		else if ((saveslot == 1))
		{
			sr3 = File.OpenText(Application.persistentDataPath + "/save/astroids2.txt");
		}
		else if ((saveslot == 2))
		{
			sr3 = File.OpenText(Application.persistentDataPath + "/save/astroids3.txt");
		}
		string s = ((sr3.ReadToEnd()).Replace("---", "`"));
		sr3.Close();
		string[] array = ((s).Split(new char[]{"`"[0]}));
		Debug.Log("There are " + array.Length + " astroid entries");
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = ((array[i]).Split(new char[]{"\n"[0]}));
			if ((array2.Length < 2))
			{
				Debug.Log("astroid " + i + " only had " + array2.Length + " lines - skipping");
			}
			else
			{
				ax = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[1]));
				az = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[3]));
				Quaternion quaternion = default(Quaternion);
				Vector3 vector = default(Vector3);
				// The Euler angles come from indices 13, 15 and 17. As in load1, eulerAngles
				// replaces the Instantiate rotation right after.
				quaternion.y = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[15]));
				quaternion.x = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[13]));
				quaternion.z = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[17]));
				vector.y = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[15]));
				vector.x = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[13]));
				vector.z = UnityBuiltins.parseInt(UnityBuiltins.parseFloat(array2[17]));
				astr = (Transform)Instantiate(ast, new Vector3(ax, x2, az), quaternion);
				astr.eulerAngles = vector;
				planetbehave planetbehave2 = (planetbehave)astr.GetComponent(typeof(planetbehave));
				planetbehave2.health = int.Parse(array2[5]);
				planetbehave2.astt = int.Parse(array2[7]);
				planetbehave2.sizes = int.Parse(array2[9]);
				// Index 11 holds the object name written by save2.
				astr.name = array2[11];
				planetbehave2.pnam = array2[11];
				// Sets inactive the GameObject held in the planet field of the clone's
				// planetbehave.
				planetbehave2.planet.active = false;
			}
		}
	}

	public virtual Color ParseColor(string col)
	{
		// For RGBA(0.500, 0.200, 1.000, 1.000) the tag and parentheses are removed and the comma
		// split gives four parts; float.Parse accepts their leading spaces. Color indices 0 to 3
		// are r, g, b and a. Fewer than four parts throws IndexOutOfRange.
		string text = col.Replace("RGBA", string.Empty);
		string text2 = text.Replace("(", string.Empty);
		string s = text2.Replace(")", string.Empty);
		string[] array = ((s).Split(new char[]{","[0]}));
		Color result = default(Color);
		for (int i = 0; i < 4; i++)
		{
			result[i] = float.Parse(array[i]);
		}
		return result;
	}
}
