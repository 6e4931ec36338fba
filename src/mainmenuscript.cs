/*
 * Runs a main menu built with Unity's immediate-mode GUI, where the integer menu picks the screen:
 * 0 the start screen, 1 new-game setup, 2 load slots, 3 credits, 4 tutorial slides and 5 the
 * tutorial prompt. OnGUI redraws the current screen on every pass and, when buttons are pressed,
 * changes menu, the sun, binary and background choices, and the slot and saverus flags. Update
 * acts on those flags, advances tutorial slides on touches and checks again which of the three
 * save slots have all their files. Small text files under persistentDataPath carry state out of
 * the menu. savetut records that the tutorial was seen, saves writes the setup choices before the
 * System scene is requested, and savess1 writes the chosen slot before that slot is loaded.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// All menu state is held in public int fields, which the Inspector also shows, so their starting
/// values can come from there as well as from Start.
/// </summary>
[Serializable]
public class mainmenuscript : MonoBehaviour
{
	public Texture cancel;

	public Texture arrowleft;

	public Texture arrowright;

	/// <summary>
	/// Set to 1 once the tutorial prompt is answered No or the tutorial reaches its end in this
	/// session. While it and tutorial are both 0, reaching screen 1 sends the user to the prompt on
	/// screen 5. It is never written to disk.
	/// </summary>
	public int asktut;

	/// <summary>
	/// Background choice on the setup screen: 0 for the lower thumbnail (backgroundt1), 1 for the
	/// upper one (backgroundt2). saves writes it to menus.txt.
	/// </summary>
	public int backgroundtype;

	public Texture backgroundt1;

	public Texture backgroundt2;

	public int backt;

	/// <summary>
	/// 1 when a second sun is enabled. It controls whether the second sun's arrows, label and
	/// picker buttons appear, and saves writes it to menus.txt.
	/// </summary>
	public int binary;

	/// <summary>
	/// The music toggle starts and stops the audio source on this transform.
	/// </summary>
	public Transform cam;

	/// <summary>
	/// Applied as GUI.skin at the start of every OnGUI pass, so all labels and buttons use it.
	/// </summary>
	public GUISkin cus;

	/// <summary>
	/// Tutorial slide index on screen 4. Values 0 to 14 draw slide1 to slide15, and reaching 15
	/// makes Update end the tutorial.
	/// </summary>
	public int currentslide;

	/// <summary>
	/// Set to 1 just before a slot is loaded, then written by savess1 as the second value in
	/// loadgame.txt.
	/// </summary>
	public int loadg;

	public Texture loadt;

	public Texture loadbox;

	public Texture load;

	public int loads;

	public Texture mmt;

	/// <summary>
	/// Starts at the Inspector value (0 by default). Only OnGUI buttons, Escape and the tutorial
	/// end in Update change it.
	/// </summary>
	public int menu;

	/// <summary>
	/// 1 while music plays. Start forces it to 1 regardless of the Inspector value.
	/// </summary>
	public int music;

	public Texture musicoff;

	public Texture musicon;

	public Texture no;

	public int saveslot;

	/// <summary>
	/// Set by a filled slot's button. While it is 1, Update writes loadgame.txt and requests the
	/// System scene on every frame, and nothing in this class clears it.
	/// </summary>
	public int saverus;

	public Texture slide1;

	public Texture slide2;

	public Texture slide3;

	public Texture slide4;

	public Texture slide5;

	public Texture slide6;

	public Texture slide7;

	public Texture slide8;

	public Texture slide9;

	public Texture slide10;

	public Texture slide11;

	public Texture slide12;

	public Texture slide13;

	public Texture slide14;

	public Texture slide15;

	/// <summary>
	/// Zero-based index of the chosen save slot: the boxes labelled Slot 1, 2 and 3 store 0, 1 and
	/// 2.
	/// </summary>
	public int slot;

	/// <summary>
	/// Becomes 1 when Update finds all seven checked files for slot 1. The load screen then labels
	/// the slot as filled and gives its button an action. Nothing in this class sets it back to 0.
	/// </summary>
	public int sslot1e;

	/// <summary>
	/// Same flag for slot 2, whose files carry a 2 suffix.
	/// </summary>
	public int sslot2e;

	/// <summary>
	/// Same flag for slot 3, whose files carry a 3 suffix.
	/// </summary>
	public int sslot3e;

	/// <summary>
	/// These path fields are typed object and rebuilt on every frame in Update, so each File.Exists
	/// call casts them back to string.
	/// </summary>
	public object s1save1;

	public object s1saved2;

	public object s1saved3;

	public object s1saved4;

	public object s1saved5;

	public object s1saved6;

	public object s1saved7;

	public object s1loadd;

	public object s2save1;

	public object s2saved2;

	public object s2saved3;

	public object s2saved4;

	public object s2saved5;

	public object s2saved6;

	public object s2saved7;

	public object s2loadd;

	public object s3save1;

	public object s3saved2;

	public object s3saved3;

	public object s3saved4;

	public object s3saved5;

	public object s3saved6;

	public object s3saved7;

	public object s3loadd;

	/// <summary>
	/// Type of the first sun: 0 normal, 1 red giant, 2 white dwarf, as the setup labels show. It
	/// also decides which of the three picker rows gets the opaque arrow.
	/// </summary>
	public int sun1t;

	/// <summary>
	/// Type of the second sun, using the same numbering. It is only shown and editable while binary
	/// is 1, but saves writes it either way.
	/// </summary>
	public int sun2t;

	public Texture suntex1;

	public Texture suntex2;

	public Texture suntex3;

	public Texture yes;

	/// <summary>
	/// Becomes 1 once the tutorial is finished or declined. savetut saves it and loadtut in Start
	/// restores it, so later runs skip the prompt.
	/// </summary>
	public int tutorial;

	public Texture team;

	public Texture ticon;

	public Texture start;

	/// <summary>
	/// tutorialdone.txt is only read when it exists. On a first run, tutorial keeps its Inspector
	/// value, so the prompt can appear.
	/// </summary>
	public void Start()
	{
		music = 1;
		if (File.Exists(Application.persistentDataPath + "/save/tutorialdone.txt"))
		{
			loadtut();
		}
	}

	public void saves1()
	{
	}

	public void Update()
	{
		// The end check runs before this frame's touches are counted. The frame whose touch moves
		// past slide15 leaves currentslide at 15, OnGUI has no slide for 15, and the next Update
		// resets to slide 0, marks the tutorial done and saves it.
		if (menu == 4)
		{
			if (currentslide == 15)
			{
				currentslide = 0;
				menu = 1;
				asktut = 1;
				tutorial = 1;
				savetut();
			}
			checked
			{
				int i = 0;
				Touch[] touches = Input.touches;
				int length = touches.Length;
				// Each touch that begins this frame advances one slide, so two fingers landing
				// together move two slides. The != 15 test keeps the index from going past 15.
				for (; i < length; i++)
				{
					Touch touch = touches[i];
					if (touch.phase == TouchPhase.Began)
					{
						if (currentslide != 15)
						{
							currentslide++;
						}
					}
				}
			}
		}
		// Runs on every frame while saverus is 1. The slot file is written and closed before the
		// System scene is requested.
		if (saverus == 1)
		{
			loadg = 1;
			savess1();
			Application.LoadLevel("System");
		}
		// Slot 1 uses the plain file names, and slots 2 and 3 append 2 or 3 to each name, so
		// spawn1 becomes spawn12 and spawn13.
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
		// A slot only counts as present when all seven of its files exist: the astroids, planets,
		// four spawn and sun files. The nested ifs work the same as a single chain of && tests.
		if (File.Exists((string)s1saved2) && File.Exists((string)s1save1))
		{
			if (File.Exists((string)s1saved3) && File.Exists((string)s1saved4))
			{
				if (File.Exists((string)s1saved5) && File.Exists((string)s1saved6))
				{
					if (File.Exists((string)s1saved7))
					{
						sslot1e = 1;
					}
				}
			}
		}
		// Same seven-file test, using slot 2's names.
		if (File.Exists((string)s2saved2) && File.Exists((string)s2save1))
		{
			if (File.Exists((string)s2saved3) && File.Exists((string)s2saved4))
			{
				if (File.Exists((string)s2saved5) && File.Exists((string)s2saved6))
				{
					if (File.Exists((string)s2saved7))
					{
						sslot2e = 1;
					}
				}
			}
		}
		// Same seven-file test, using slot 3's names.
		if (File.Exists((string)s3saved2) && File.Exists((string)s3save1))
		{
			if (File.Exists((string)s3saved3) && File.Exists((string)s3saved4))
			{
				if (File.Exists((string)s3saved5) && File.Exists((string)s3saved6))
				{
					if (File.Exists((string)s3saved7))
					{
						sslot3e = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes into /save without creating it. This path is only reached from a slot whose files
	/// were found under /save, so the folder is already there. Each WriteLine writes the value, an
	/// extra newline and its own line ending, so the file reads slot, blank line, loadg, blank
	/// line.
	/// </summary>
	public void savess1()
	{
		StreamWriter streamWriter = new StreamWriter(Application.persistentDataPath + "/save/loadgame.txt");
		streamWriter.WriteLine(slot + "\n");
		streamWriter.WriteLine(loadg + "\n");
		streamWriter.Flush();
		streamWriter.Close();
	}

	/// <summary>
	/// Creates /save when it is missing, so the StreamWriter constructor has a folder to create the
	/// file in. The file holds tutorial followed by a blank line.
	/// </summary>
	public void savetut()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/save"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/save");
		}
		StreamWriter streamWriter = new StreamWriter(Application.persistentDataPath + "/save/tutorialdone.txt");
		streamWriter.WriteLine(tutorial + "\n");
		streamWriter.Flush();
		streamWriter.Close();
	}

	/// <summary>
	/// Reads the whole file and keeps the number before the first newline. For example, the text
	/// "1\n" followed by a line ending gives lines[0] = "1". int.Parse throws if that first piece
	/// is empty or not numeric.
	/// </summary>
	public void loadtut()
	{
		StreamReader streamReader = File.OpenText(Application.persistentDataPath + "/save/tutorialdone.txt");
		string text = streamReader.ReadToEnd();
		streamReader.Close();
		streamReader.Dispose();
		// Indexing the one-character string "\n" gives the '\n' char, which is used as the split
		// character.
		string[] lines = text.Split("\n"[0]);
		tutorial = int.Parse(lines[0]);
	}

	/// <summary>
	/// Writes the four setup choices to savetemp/menus.txt in a fixed order (sun1t, sun2t,
	/// backgroundtype, binary), each followed by a blank line, so a reader must skip every second
	/// line. Creates savetemp first if it is absent.
	/// </summary>
	public void saves()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/savetemp"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/savetemp");
		}
		StreamWriter streamWriter = new StreamWriter(Application.persistentDataPath + "/savetemp/menus.txt");
		streamWriter.WriteLine(sun1t + "\n");
		streamWriter.WriteLine(sun2t + "\n");
		streamWriter.WriteLine(backgroundtype + "\n");
		streamWriter.WriteLine(binary + "\n");
		streamWriter.Flush();
		streamWriter.Close();
	}

	/// <summary>
	/// IMGUI may call this several times per frame and draws controls in call order. The screen
	/// blocks are separate ifs, not else-ifs. So when a button switches to a screen whose block
	/// comes later (Yes on screen 5 leads to 4), that screen draws in the same pass; a switch to an
	/// earlier block shows on the next pass.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin = cus;
		// A visit to screen 1 with no recorded tutorial and no answer yet is redirected to the
		// prompt. Answering No sets asktut and tutorial, so this test stops firing, and the saved
		// file keeps it off on later runs.
		if (menu == 1 && tutorial == 0 && asktut == 0)
		{
			menu = 5;
		}
		if (menu == 5)
		{
			GUI.Label(new Rect(Screen.width / 3, Screen.height / 10, 250f, 250f), "Would you like to do the tutorial? It will help you out a lot!");
			// Yes sits to the right of No, both a sixth of the screen wide. At 1280 wide, No spans
			// x = 426 to 639 and Yes spans 746 to 959.
			if (GUI.Button(new Rect(Screen.width / 3 + Screen.width / 4, Screen.height / 2, Screen.width / 6, Screen.height / 6), yes))
			{
				menu = 4;
			}
			if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 2, Screen.width / 6, Screen.height / 6), no))
			{
				menu = 1;
				asktut = 1;
				tutorial = 1;
				savetut();
			}
		}
		if (menu == 4)
		{
			// Each slide is stretched over the whole screen. Only one branch matches, because
			// currentslide holds a single value.
			if (currentslide == 0)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide1);
			}
			if (currentslide == 1)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide2);
			}
			if (currentslide == 2)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide3);
			}
			if (currentslide == 3)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide4);
			}
			if (currentslide == 4)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide5);
			}
			if (currentslide == 5)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide6);
			}
			if (currentslide == 6)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide7);
			}
			if (currentslide == 7)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide8);
			}
			if (currentslide == 8)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide9);
			}
			if (currentslide == 9)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide10);
			}
			if (currentslide == 10)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide11);
			}
			if (currentslide == 11)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide12);
			}
			if (currentslide == 12)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide13);
			}
			if (currentslide == 13)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide14);
			}
			if (currentslide == 14)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), slide15);
			}
			// Escape leaves the slides without marking the tutorial done. If the slides were
			// started from the prompt, asktut is still 0, so the test at the top of the next pass
			// sends screen 1 back to the prompt.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				menu = 1;
				currentslide = 0;
			}
		}
		if (menu == 2)
		{
			// Back arrow to screen 0. Screens 1, 2 and 3 use the same rectangle, just left of the
			// music toggle.
			if (GUI.Button(new Rect(Screen.width - Screen.width / 10 - Screen.width / 15, Screen.height - Screen.height / 9, Screen.width / 10, Screen.height / 10), arrowleft))
			{
				menu = 0;
			}
			// Three load boxes, each a quarter of the width and half the height, sit in a row with
			// 15-pixel gaps. At 1280×720 the first starts at x = 1280 − 1280/1.1 ≈ 116.4 and y ≈
			// 166.2, and the others at 451.4 and 786.4, adding 320 + 15 each time.
			GUI.DrawTexture(new Rect((float)Screen.width - (float)Screen.width / 1.1f, (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), loadbox);
			if (sslot1e == 1)
			{
				// Labels use the divisor 1.16 instead of 1.1, which moves them about 60 pixels
				// right of the box edge at 1280 wide. The two heights, using 1.375 and 1.9, put
				// them near y = 196 and y = 341 at 720 high.
				GUI.Label(new Rect((float)Screen.width - (float)Screen.width / 1.16f, (float)Screen.height - (float)Screen.height / 1.375f, 100f, 100f), "Slot: 1");
				GUI.Label(new Rect((float)Screen.width - (float)Screen.width / 1.16f, (float)Screen.height - (float)Screen.height / 1.9f, 126f, 126f), "A file exists in this slot!");
				// A button with an empty caption covers the whole box, so the entire box is the
				// click target. Pressing it stores the zero-based slot and sets saverus for Update
				// to act on.
				if (GUI.Button(new Rect((float)Screen.width - (float)Screen.width / 1.1f, (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), string.Empty))
				{
					slot = 0;
					saverus = 1;
				}
			}
			else
			{
				GUI.Label(new Rect((float)Screen.width - (float)Screen.width / 1.16f, (float)Screen.height - (float)Screen.height / 1.375f, 100f, 100f), "Slot: 1");
				GUI.Label(new Rect((float)Screen.width - (float)Screen.width / 1.16f, (float)Screen.height - (float)Screen.height / 1.9f, 126f, 126f), "This slot is empty!");
				if (GUI.Button(new Rect((float)Screen.width - (float)Screen.width / 1.1f, (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), string.Empty))
				{
				}
			}
			// checked makes the int width arithmetic throw OverflowException instead of wrapping.
			// The boxes for slots 2 and 3 are both drawn here, before their labels.
			GUI.DrawTexture(new Rect(checked((float)Screen.width - (float)Screen.width / 1.1f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), loadbox);
			GUI.DrawTexture(new Rect(checked((float)Screen.width - (float)Screen.width / 1.1f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), loadbox);
			if (sslot2e == 1)
			{
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.375f, 100f, 100f), "Slot: 2");
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.9f, 126f, 126f), "A file exists in this slot!");
				if (GUI.Button(new Rect(checked((float)Screen.width - (float)Screen.width / 1.1f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), string.Empty))
				{
					slot = 1;
					saverus = 1;
				}
			}
			else
			{
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.375f, 100f, 100f), "Slot: 2");
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.9f, 126f, 126f), "This slot is empty!");
				if (GUI.Button(new Rect(checked((float)Screen.width - (float)Screen.width / 1.1f + (float)checked(Screen.width / 4) + 15f), (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), string.Empty))
				{
				}
			}
			if (sslot3e == 1)
			{
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.375f, 100f, 100f), "Slot: 3");
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.9f, 126f, 126f), "A file exists in this slot!");
				if (GUI.Button(new Rect(checked((float)Screen.width - (float)Screen.width / 1.1f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), string.Empty))
				{
					slot = 2;
					saverus = 1;
				}
			}
			else
			{
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.375f, 100f, 100f), "Slot: 3");
				GUI.Label(new Rect(checked((float)Screen.width - (float)Screen.width / 1.16f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.9f, 126f, 126f), "This slot is empty!");
				if (GUI.Button(new Rect(checked((float)Screen.width - (float)Screen.width / 1.1f + (float)checked(Screen.width / 4 * 2) + 30f), (float)Screen.height - (float)Screen.height / 1.3f, Screen.width / 4, Screen.height / 2), string.Empty))
				{
				}
			}
		}
		// The music toggle is hidden only on the tutorial slides. It shows musicon while music is
		// 0 and musicoff while music plays. Each press flips music and starts or stops the
		// camera's audio.
		if (menu != 4)
		{
			if (music == 0)
			{
				if (GUI.Button(new Rect(Screen.width - Screen.width / 10, Screen.height - Screen.height / 9, Screen.width / 10, Screen.height / 10), musicon))
				{
					music = 1;
					cam.audio.Play();
				}
			}
			else if (GUI.Button(new Rect(Screen.width - Screen.width / 10, Screen.height - Screen.height / 9, Screen.width / 10, Screen.height / 10), musicoff))
			{
				music = 0;
				cam.audio.Stop();
			}
		}
		if (menu == 1)
		{
			// saves runs before LoadLevel, so menus.txt holds the current choices when the System
			// scene is requested.
			if (GUI.Button(new Rect(Screen.width / 4, Screen.height - Screen.height / 8, Screen.width / 2, Screen.height / 10), start))
			{
				saves();
				Application.LoadLevel("System");
			}
			// backgroundt1 is the lower thumbnail, and backgroundt2 sits one eighth of the screen
			// height above it.
			GUI.DrawTexture(new Rect((float)Screen.width / 1.35f, (float)(Screen.height - Screen.height / 3), Screen.width / 10, Screen.height / 8), backgroundt1);
			GUI.DrawTexture(new Rect((float)Screen.width / 1.35f, (float)(Screen.height - Screen.height / 3 - Screen.height / 8), Screen.width / 10, Screen.height / 8), backgroundt2);
			// The arrow beside the selected background is opaque and the other is drawn at half
			// alpha. GUI.color is reset to white right after, because the tint stays in effect for
			// every later draw in the pass.
			if (backgroundtype == 0)
			{
				GUI.DrawTexture(new Rect((float)Screen.width / 1.35f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 3.2f, Screen.width / 18, Screen.height / 12), arrowright);
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				GUI.DrawTexture(new Rect((float)Screen.width / 1.35f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 3.2f - Screen.height / 8, Screen.width / 18, Screen.height / 12), arrowright);
				GUI.color = Color.white;
			}
			else
			{
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				GUI.DrawTexture(new Rect((float)Screen.width / 1.35f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 3.2f, Screen.width / 18, Screen.height / 12), arrowright);
				GUI.color = Color.white;
				GUI.DrawTexture(new Rect((float)Screen.width / 1.35f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 3.2f - Screen.height / 8, Screen.width / 18, Screen.height / 12), arrowright);
			}
			if (GUI.Button(new Rect(Screen.width - Screen.width / 10 - Screen.width / 15, Screen.height - Screen.height / 9, Screen.width / 10, Screen.height / 10), arrowleft))
			{
				menu = 0;
			}
			if (GUI.Button(new Rect(checked((float)Screen.width - (float)Screen.width / 10 - (float)(Screen.width / 6)), (float)Screen.height - (float)Screen.height / 7.5f, Screen.width / 8, Screen.height / 6), ticon))
			{
				menu = 4;
			}
			// Invisible buttons slightly left of the arrows pick the background: the upper row
			// sets 1 and the lower row 0. Arrows and buttons use height/3.2 while the thumbnails
			// use height/3, so at 720 high the lower arrow is at y = 495 and its thumbnail at 480.
			if (GUI.Button(new Rect((float)Screen.width / 1.4f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 3.2f - Screen.height / 8, Screen.width / 10, Screen.height / 10), string.Empty))
			{
				backgroundtype = 1;
			}
			if (GUI.Button(new Rect((float)Screen.width / 1.4f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 3.2f, Screen.width / 10, Screen.height / 10), string.Empty))
			{
				backgroundtype = 0;
			}
			if (binary == 0)
			{
				GUI.Label(new Rect((float)Screen.width / 1.3f, (float)Screen.height - (float)Screen.height / 1.1f, 150f, 150f), "Binary : No");
			}
			else
			{
				GUI.Label(new Rect((float)Screen.width / 1.3f, (float)Screen.height - (float)Screen.height / 1.1f, 150f, 150f), "Binary : Yes");
			}
			// Yes and No both stay clickable. The button for the current answer is opaque and the
			// other is half transparent.
			if (binary == 0)
			{
				if (GUI.Button(new Rect((float)Screen.width / 1.4f + Screen.width / 10, (float)Screen.height - (float)Screen.height / 1.1f + Screen.height / 12, Screen.width / 10, Screen.height / 10), yes))
				{
					binary = 1;
				}
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				if (GUI.Button(new Rect((float)Screen.width / 1.45f, (float)Screen.height - (float)Screen.height / 1.1f + Screen.height / 12, Screen.width / 10, Screen.height / 10), no))
				{
					binary = 0;
				}
				GUI.color = Color.white;
			}
			if (binary == 1)
			{
				if (GUI.Button(new Rect((float)Screen.width / 1.45f, (float)Screen.height - (float)Screen.height / 1.1f + Screen.height / 12, Screen.width / 10, Screen.height / 10), no))
				{
					binary = 0;
				}
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				if (GUI.Button(new Rect((float)Screen.width / 1.4f + Screen.width / 10, (float)Screen.height - (float)Screen.height / 1.1f + Screen.height / 12, Screen.width / 10, Screen.height / 10), yes))
				{
					binary = 1;
				}
				GUI.color = Color.white;
			}
			// Picker rows count upward from y = height − height/1.6 in steps of height/8: row 0
			// normal, row 1 red giant, row 2 white dwarf. At 720 high that gives y = 270, 180 and
			// 90. The second sun's arrow on the row matching sun2t is opaque, and the other two
			// are at half alpha.
			if (binary == 1)
			{
				if (sun2t == 0)
				{
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.color = new Color(1f, 1f, 1f, 0.5f);
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.color = Color.white;
				}
				if (sun2t == 1)
				{
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.color = new Color(1f, 1f, 1f, 0.5f);
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.color = Color.white;
				}
				if (sun2t == 2)
				{
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.color = new Color(1f, 1f, 1f, 0.5f);
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.DrawTexture(new Rect((float)Screen.width / 2.15f + Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 17, Screen.height / 12), arrowleft);
					GUI.color = Color.white;
				}
			}
			// Same highlighting for the first sun, with right-pointing arrows left of the
			// textures. These are drawn whether or not binary is on.
			if (sun1t == 0)
			{
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.color = Color.white;
			}
			if (sun1t == 1)
			{
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.color = Color.white;
			}
			if (sun1t == 2)
			{
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.color = new Color(1f, 1f, 1f, 0.5f);
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.DrawTexture(new Rect((float)Screen.width / 2.5f - Screen.width / 12, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 17, Screen.height / 12), arrowright);
				GUI.color = Color.white;
			}
			// Both pickers share the three sun textures. The first sun's buttons sit left of them,
			// and the second sun's start just inside their right edge (x ≈ 666 against 672 at 1280
			// wide).
			GUI.DrawTexture(new Rect((float)Screen.width / 2.5f, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 8, Screen.height / 8), suntex1);
			GUI.DrawTexture(new Rect((float)Screen.width / 2.5f, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 8, Screen.height / 8), suntex2);
			GUI.DrawTexture(new Rect((float)Screen.width / 2.5f, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 8, Screen.height / 8), suntex3);
			if (sun1t == 0)
			{
				GUI.Label(new Rect(Screen.width / 3, (float)Screen.height - (float)Screen.height / 1.7f + 70f, 250f, 126f), "Sun 1 type : Normal sun");
			}
			if (sun1t == 1)
			{
				GUI.Label(new Rect(Screen.width / 3, (float)Screen.height - (float)Screen.height / 1.7f + 70f, 250f, 126f), "Sun 1 type : Red giant");
			}
			if (sun1t == 2)
			{
				GUI.Label(new Rect(Screen.width / 3, (float)Screen.height - (float)Screen.height / 1.7f + 70f, 250f, 126f), "Sun 1 type : White dwarf");
			}
			if (binary == 1)
			{
				if (sun2t == 0)
				{
					GUI.Label(new Rect(Screen.width / 3, (float)Screen.height - (float)Screen.height / 1.7f + 85f, 250f, 126f), "Sun 2 type : Normal sun");
				}
				if (sun2t == 1)
				{
					GUI.Label(new Rect(Screen.width / 3, (float)Screen.height - (float)Screen.height / 1.7f + 85f, 250f, 126f), "Sun 2 type : Red giant");
				}
				if (sun2t == 2)
				{
					GUI.Label(new Rect(Screen.width / 3, (float)Screen.height - (float)Screen.height / 1.7f + 85f, 250f, 126f), "Sun 2 type : White dwarf");
				}
			}
			if (binary == 1)
			{
				// A type's button is only created when that type is not already selected, because
				// && skips the GUI.Button call. Pressing a row copies its index into sun2t.
				if (sun2t != 0 && GUI.Button(new Rect((float)Screen.width / 2.15f + Screen.width / 18, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 8, Screen.height / 8), string.Empty))
				{
					sun2t = 0;
				}
				if (sun2t != 1 && GUI.Button(new Rect((float)Screen.width / 2.15f + Screen.width / 18, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 8, Screen.height / 8), string.Empty))
				{
					sun2t = 1;
				}
				if (sun2t != 2 && GUI.Button(new Rect((float)Screen.width / 2.15f + Screen.width / 18, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 8, Screen.height / 8), string.Empty))
				{
					sun2t = 2;
				}
			}
			// Same rule for the first sun, whose buttons fill the eighth of the width just left of
			// the textures.
			if (sun1t != 0 && GUI.Button(new Rect((float)Screen.width / 2.5f - Screen.width / 8, (float)Screen.height - (float)Screen.height / 1.6f, Screen.width / 8, Screen.height / 8), string.Empty))
			{
				sun1t = 0;
			}
			if (sun1t != 1 && GUI.Button(new Rect((float)Screen.width / 2.5f - Screen.width / 8, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8, Screen.width / 8, Screen.height / 8), string.Empty))
			{
				sun1t = 1;
			}
			if (sun1t != 2 && GUI.Button(new Rect((float)Screen.width / 2.5f - Screen.width / 8, (float)Screen.height - (float)Screen.height / 1.6f - Screen.height / 8 * 2, Screen.width / 8, Screen.height / 8), string.Empty))
			{
				sun1t = 2;
			}
		}
		// Escape on this screen quits the application. The three buttons stack downward from half
		// the height with 20-pixel gaps, at y = 360, 470 and 580 when the screen is 720 high.
		if (menu == 0)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
			GUI.DrawTexture(new Rect((float)Screen.width / 6.5f, 0f, (float)Screen.width / 1.4f, (float)Screen.height / 1.6f), mmt);
			if (GUI.Button(new Rect((float)Screen.width / 2.8f, (float)(Screen.height - Screen.height / 2), (float)Screen.width / 3.5f, (float)(Screen.height / 8)), start))
			{
				menu = 1;
			}
			if (GUI.Button(new Rect((float)Screen.width / 2.8f, (float)checked(Screen.height - Screen.height / 2 + Screen.height / 8 + 20), (float)Screen.width / 3.5f, (float)(Screen.height / 8)), load))
			{
				menu = 2;
			}
			if (GUI.Button(new Rect((float)Screen.width / 2.8f, (float)checked(Screen.height - Screen.height / 2 + Screen.height / 8 * 2 + 40), (float)Screen.width / 3.5f, (float)(Screen.height / 8)), team))
			{
				menu = 3;
			}
		}
		// Back arrow to screen 0. Below it, fixed credit lines are drawn 15 pixels apart from a
		// quarter of the screen height down, with a 30-pixel gap before the closing note.
		if (menu == 3)
		{
			if (GUI.Button(new Rect(Screen.width - Screen.width / 10 - Screen.width / 15, Screen.height - Screen.height / 9, Screen.width / 10, Screen.height / 10), arrowleft))
			{
				menu = 0;
			}
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4, 500f, 126f), "Concept : Example Game Studio Team");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 15, 256f, 126f), "Programmer : Alex Doe");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 30, 256f, 126f), "Texture Artist : Sam Roe");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 45, 256f, 126f), "3D Modeler : Sam Roe");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 60, 256f, 126f), "Music Composer : Jordan Poe");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 75, 500f, 126f), "Pages to check out: www.composer.example");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 90, 500f, 126f), "Property of Example Game Studio 2013");
			GUI.Label(new Rect(Screen.width / 10, Screen.height / 4 + 120, 500f, 126f), "Note to players : We all worked very hard on this game, and hope you enjoy it as much as we do. We encurage you to rate this app. If you have any problems, or want to report any bugs please feel free to contact me at : developer@studio.example   -Thank you, Example Game Studio Team");
		}
		// Drawn last so the loading image covers every other control while a level load started by
		// LoadLevel is in progress.
		if (Application.isLoadingLevel)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), loadt);
		}
	}
}
