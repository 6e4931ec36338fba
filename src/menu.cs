/*
 * Drives the in-game HUD and pause menu. Each frame, Update turns the pause and speed flags into
 * Time.timeScale and tells the suns component whether the game is paused. OnGUI draws the bottom
 * button bar and the modal panels, and uses the integer flags menuactive, savemenuactive, saverus
 * and quit as a small state machine: menu to slot panel to yes/no confirm, or menu to quit
 * confirm. A confirmed save hands the chosen slot to the saving component on the same GameObject.
 * The screenshot button starts a coroutine that captures the frame, encodes it to JPG over several
 * frames and writes it under persistentDataPath using the shared count index.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class menu : MonoBehaviour {
	public int menuactive;
	public Texture button1;
	public Texture fastf;
	public Texture norms;
	public int speed;
	public Texture screenshot;
	public Texture musicon;
	public Texture musicoff;
	public int music;
	public Texture backgroundt;
	public Transform sun;
	public int quit;
	public int pause;
	public int savemenuactive;
	public Texture testtex;
	public int slot;
	public int saverus;
	
	public GUISkin cus;
	
	public Texture savetex;
	
	public Texture pause2;
	
	public Texture yes;
	public Texture no;
	public Transform cam;
	
	public Texture loadt;
	
		
	public Texture2D controlTexture;
	
	public void Start() {
	
		// Because music starts at 1, the first music button drawn is the one that stops camera
		// audio; nothing is played here.
		music = 1;
	}

	public void Update() {
	
		// Moves count past one existing screenshot file per frame, so with files 0 to 4 already
		// present count reaches 5 after five frames.
		if(System.IO.File.Exists(Application.persistentDataPath + "/screenshot-" + count + ".jpg") == true){
		count+=1;
		}
	
		// Runs every frame and sets Time.timeScale from pause and speed: 0 while paused, else 2
		// while fast-forward is on and 1 when it is off.
		suns other = (suns)sun.GetComponent(typeof(suns));
		
		if(pause==1){
		// ma on suns mirrors pause, 1 while paused and 0 otherwise, and is rewritten every frame.
		other.ma=1;
		Time.timeScale=0;
		}else
		{
		other.ma=0;
		Time.timeScale=speed==1?2:1;
		}
	}	
	
	/// <summary>
	/// Zeroes addspeed and speed on the planetbehave of every object tagged planet or planet2; it
	/// is called when fast-forward is turned off. Each tagged object must carry a planetbehave
	/// component.
	/// </summary>
	public void resetspeed() {
	
		GameObject[] planets=GameObject.FindGameObjectsWithTag("planet");
	
		foreach(GameObject g in planets) {
		   planetbehave pb = (planetbehave)g.GetComponent(typeof(planetbehave));
		   
		  pb.addspeed = 0;		  
		  pb.speed = 0; 
		}
		
	GameObject[] planets2=GameObject.FindGameObjectsWithTag("planet2");
	
		foreach(GameObject g1 in planets2) {
		   planetbehave pb1 = (planetbehave)g1.GetComponent(typeof(planetbehave));
		   
	      pb1.addspeed = 0; 
		  pb1.speed = 0;	  
		   
		}
			
		
	}
	/// <summary>
	/// Button x positions start at 5+W-W/3 and step by W/15: menu, music, screenshot, speed. For
	/// W=1500 that gives 1005, 1105, 1205 and 1305, each W/10=150 wide and placed H/9 above the
	/// bottom.
	/// </summary>
	public void OnGUI () {
	
	GUI.skin=cus;
	
	// The saving component is looked up by name on this GameObject; the slot panel and the save
	// confirm read and write it.
	saving savesystem = (saving)GetComponent("saving");
	
	suns data = (suns)sun.GetComponent("suns");
		if(speed==0){
		 if(GUI.Button(new Rect(5+Screen.width-Screen.width/3+Screen.width/15*3,Screen.height-Screen.height/9,Screen.width/10,Screen.height/10),fastf)) {
		 speed=1;
		 Time.timeScale=2;
		 // Sets fastf on suns as well; Update then holds timeScale at 2 through speed.
		 data.fastf=1;
		 }
		}else
		{
		if(GUI.Button(new Rect(5+Screen.width-Screen.width/3+Screen.width/15*3,Screen.height-Screen.height/9,Screen.width/10,Screen.height/10),norms)) {
		 speed=0;
		 Time.timeScale=1;
		 data.fastf=0;
		// Leaving fast-forward also clears the accumulated planet speeds, not just the time scale.
		resetspeed();
		 }
		}
		
		
		
		if(music==0){
			if(GUI.Button(new Rect(5+Screen.width-Screen.width/3+Screen.width/15,Screen.height-Screen.height/9,Screen.width/10,Screen.height/10),musicon)) {
		 music=1;
		  cam.audio.Play();
			}
		}else
		{
			if(GUI.Button(new Rect(5+Screen.width-Screen.width/3+Screen.width/15,Screen.height-Screen.height/9,Screen.width/10,Screen.height/10),musicoff)) {
			music=0;
			cam.audio.Stop();
			}
		}
		if(GUI.Button(new Rect(5+Screen.width-Screen.width/3+Screen.width/15*2,Screen.height-Screen.height/9,Screen.width/10,Screen.height/10),screenshot)) {
		StartCoroutine(ScreenshotEncode());
		}
		 
		 // Three panels W/4 wide, spaced W/4+15 apart, are each one invisible button. Slots 0, 1
		 // and 2 carry the labels Slot 1, 2 and 3. Both branches of a slot act the same and differ
		 // only in their label text.
		 if(savemenuactive==1) {
		 GUI.DrawTexture(new Rect( Screen.width - Screen.width/1.1f , Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),savetex);
		 
		 
		 if(savesystem.sslot1e==1) {
		    GUI.Label(new Rect(Screen.width - Screen.width/1.16f, Screen.height - Screen.height/1.375f,100,100),"Slot: 1");
		 GUI.Label(new Rect(Screen.width - Screen.width/1.16f, Screen.height - Screen.height/1.9f,126,126),"A file exists in this slot!");
		  if(GUI.Button(new Rect( Screen.width - Screen.width/1.1f , Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),"")) {
		  slot=0;
		  savemenuactive=0;
		  saverus=1;
		 }
		 }else
		 {
		   GUI.Label(new Rect(Screen.width - Screen.width/1.16f, Screen.height - Screen.height/1.375f,100,100),"Slot: 1");
		 GUI.Label(new Rect(Screen.width - Screen.width/1.16f, Screen.height - Screen.height/1.9f,126,126),"This slot is empty!");
		 	  if(GUI.Button(new Rect( Screen.width - Screen.width/1.1f , Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),"")) {
		  slot=0;
		  savemenuactive=0;
		  saverus=1;
		 }
		}
		 
		 GUI.DrawTexture(new Rect( Screen.width - Screen.width/1.1f +  Screen.width/4+15 , Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),savetex);
		 GUI.DrawTexture(new Rect( Screen.width - Screen.width/1.1f +  Screen.width/4*2+30 , Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),savetex);
		 if(savesystem.sslot2e==1) {
		     GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4+15, Screen.height - Screen.height/1.375f,100,100),"Slot: 2");
		 GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4+15, Screen.height - Screen.height/1.9f,126,126),"A file exists in this slot!");
	  if(GUI.Button(new Rect( Screen.width - Screen.width/1.1f+Screen.width/4 +15, Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),"")) {
		  slot=1;
		  savemenuactive=0;
		  saverus=1;
		 }
		 }else
		 {
		    GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4+15, Screen.height - Screen.height/1.375f,100,100),"Slot: 2");
		 GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4+15, Screen.height - Screen.height/1.9f,126,126),"This slot is empty!");
		 	  if(GUI.Button(new Rect( Screen.width - Screen.width/1.1f + Screen.width/4 + 15, Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),"")) {
		  slot=1;
		  saverus=1;
		   savemenuactive=0;
		 }
		}
		
		if(savesystem.sslot3e==1) {
		GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4*2+30, Screen.height - Screen.height/1.375f,100,100),"Slot: 3");
		 GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4*2+30, Screen.height - Screen.height/1.9f,126,126),"A file exists in this slot!");
		  if(GUI.Button(new Rect( Screen.width - Screen.width/1.1f+Screen.width/4*2 +30, Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),"")) {
		  slot=2;
		  saverus=1;
		  savemenuactive=0;
		 }
		 }else
		 {
		    GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4*2+30, Screen.height - Screen.height/1.375f,100,100),"Slot: 3");
		 GUI.Label(new Rect(Screen.width - Screen.width/1.16f+Screen.width/4*2+30, Screen.height - Screen.height/1.9f,126,126),"This slot is empty!");
		 	  if(GUI.Button(new Rect( Screen.width - Screen.width/1.1f+Screen.width/4*2 +30, Screen.height - Screen.height/1.3f,  Screen.width/4 , Screen.height/2 ),"")) {
		  slot=2;
		  saverus=1;
		  savemenuactive=0;
		 }
		}
	 }
		 
		  // Yes copies slot into saveslot, sets savingtimer to 10000 and reopens the main menu
		  // while pause stays 1. No clears every flag and unpauses.
		  if(saverus==1) {
		  if(GUI.Button(new Rect( Screen.width/4 ,Screen.height/2 - Screen.height/5, Screen.width/2 , Screen.height/5 ),yes)) {
		  savesystem.saveslot=slot;
		  savesystem.savingtimer=10000;
		  menuactive=1;
		  saverus=0;
		  }
		    if(GUI.Button(new Rect( Screen.width/4 ,Screen.height/2, Screen.width/2 , Screen.height/5 ),no)) {
		  quit=0;
		  pause=0;
		  savemenuactive=0;
		  menuactive=0;
		  saverus=0;
		  }
		  }
		 
		 // Opens the menu and pauses only when neither the menu nor the slot panel is showing;
		 // otherwise it closes both and unpauses. saverus and quit are left as they are.
		 if(GUI.Button(new Rect(5+Screen.width-Screen.width/3,Screen.height-Screen.height/9,Screen.width/10,Screen.height/10),button1)) {
		 if(menuactive==0 && savemenuactive==0){
		  menuactive=1;
		  pause=1;
		   }else
		    {
		    menuactive=0;
		  pause=0;
		  savemenuactive=0;
		   }
		 }
		 
		 
		 // Escape always forces the paused main menu and cancels the slot panel and the quit
		 // confirm, but leaves saverus as it is. OnGUI may run more than once per frame, but
		 // setting these flags repeatedly has the same effect.
		 if(Input.GetKeyDown(KeyCode.Escape) ){
		 savemenuactive=0;
		 pause=1;
		 menuactive=1;
		 quit=0;
		}
		  // The three buttons have blank text and sit over backgroundt. The first resumes, the
		  // second opens the slot panel and keeps the pause, and the third opens the quit confirm.
		  if(menuactive==1) {
		  GUI.DrawTexture(new Rect(Screen.width/3.8f,Screen.height-Screen.height/1.05f,Screen.width/2,Screen.height/1.1f),backgroundt);
		   if(GUI.Button(new Rect(Screen.width/2.45f,Screen.height/2.83f,Screen.width/5,Screen.height/10),"   ")) {
		  menuactive=0;
		  pause=0;
		  savemenuactive=0;
		  quit=0;
		  }
		 
		   if(GUI.Button(new Rect(Screen.width/2.45f,Screen.height/2.83f+Screen.height/7,Screen.width/5,Screen.height/10),"   ")) {
		  savemenuactive=1;
		  menuactive=0;
		  pause=1;
		  }
		 
		  
		   if(GUI.Button(new Rect(Screen.width/2.45f,Screen.height/2.83f+Screen.height/7*2,Screen.width/5,Screen.height/10),"  ")) {
		  quit=1;
		  menuactive=0;
		  }
		  }
		  
		  
		  if(quit==1) {
		  
		      if(GUI.Button(new Rect( Screen.width/4 ,Screen.height/2 - Screen.height/5, Screen.width/2 , Screen.height/5 ),yes)) {
		   // Time.timeScale persists across scene loads, so it is reset here; otherwise the 0 set
		   // by pause would carry into mainmenu.
		   Time.timeScale=1;
		  Application.LoadLevel("mainmenu");
		  }
		
				
		    if(GUI.Button(new Rect( Screen.width/4 ,Screen.height/2, Screen.width/2 , Screen.height/5 ),no)) {
		  quit=0;
		  pause=0;
		  savemenuactive=0;
		  menuactive=0;
		  }
		
		  }
		  
		  if(Application.isLoadingLevel) {
		  GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loadt);
		  }
    }
 


 public int screenshotCount;
 public object screenshotFilename;
 /// <summary>
 /// Index of the next screenshot file name, screenshot-count.jpg; both Update and the coroutine
 /// advance it.
 /// </summary>
 public int count;
 
 public IEnumerator ScreenshotEncode(){
 	int offset = 0;
	// wait for graphics to render
	yield return new WaitForEndOfFrame();

	// create a texture to pass to encoding
	Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

	//put buffer into texture
	texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), offset, offset);
	// Apply uploads the copied pixels; the JPGEncoder then receives this texture.
	texture.Apply();

	// Yields a frame before encoding starts, and the loop below polls isDone once per frame.
	yield return null;

	// split the process up
	JPGEncoder encoder = new JPGEncoder(texture, 75f);
	while (!encoder.isDone)
		yield return null;
		
		// Skips one more taken name. If the next name is also taken, the write below is skipped
		// and this screenshot is not saved.
		if(System.IO.File.Exists(Application.persistentDataPath + "/screenshot-" + count + ".jpg") == true){
		count+=1;
		}
	// check for a unique filename
	if(System.IO.File.Exists(Application.persistentDataPath + "/screenshot-" + count + ".jpg") == false){

		//finished jpg file
		var jpgdata = encoder.GetBytes();
		System.IO.File.WriteAllBytes(Application.persistentDataPath + "/screenshot-" + count + ".jpg", jpgdata);
		// Advances count so the next capture tries a new name.
		count+=1;
	}
	// Destroy frees the capture texture whether or not the file was written.
	Destroy(texture);
}


}
