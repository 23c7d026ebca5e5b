using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour {
	
	/// <summary>
	/// Resets each run; the existence loop skips numbers already on disk.
	/// </summary>
	int screenshotCount=0;
	string screenshotPath="Screenshots/";
	
	
	void LateUpdate () {
	
		//F9 is key to take screenshots
		if (Input.GetKeyDown(KeyCode.F9)){
			
			string fileName;
			
			// Increments until an unused name is found, so earlier screenshots are never
			// overwritten.
			do{
				//Increment count
				screenshotCount++;
				
				//Create a new filename and repeat until the file not exists
				fileName=screenshotPath+"screenshot"+screenshotCount+".png";
			}while(File.Exists(fileName));
			
			//Write the screenshot, creating its folder if missing
			Directory.CreateDirectory(screenshotPath);
			Application.CaptureScreenshot(fileName,1);
		}
	}
}
