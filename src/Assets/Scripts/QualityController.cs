using UnityEngine;

public class QualityController : MonoBehaviour {
  
  // set vsync =1, and and fps=60
  public void setQuality1(){
  	QualitySettings.vSyncCount = 1;
  	Application.targetFrameRate = 60;
  }
  
  // set vsync =0, and and fps=60
  public void setQuality2(){
  	QualitySettings.vSyncCount = 0;
  	Application.targetFrameRate = 60;
  }
  
  // set vsync =0, and and fps=-1 //unlimited
  public void setQuality3(){
  	QualitySettings.vSyncCount = 0;
  	Application.targetFrameRate = -1;
  }
  
  // set vsync =1, and and fps=30
  public void setQuality4(){
  	QualitySettings.vSyncCount = 1;
  	Application.targetFrameRate = 30;
  }
  
  
  private void showValue(){
    print("QualitySettings.vSyncCount"+QualitySettings.vSyncCount);
	print("Application.targetFrameRate"+Application.targetFrameRate);
  }
  
}
