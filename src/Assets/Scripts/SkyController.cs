/*
 * Scrolls this renderer's texture sideways each frame. The offset grows by rate times 0.001 per
 * frame and wraps with modulo 1, so with rate 1 it cycles every 1000 frames.
 */
using UnityEngine;

public class SkyController : MonoBehaviour {

 public Renderer background;
 public float yOffet;
 public float backgroundSpeed = 0.01f;
 public float rate = 1;
 public string sortingLayer = "Sky";
 public int sortingOrder = 1;
 
 void Start(){
 	background = GetComponent<Renderer>();
 	GetComponent<Renderer>().sortingLayerName = sortingLayer;
 	GetComponent<Renderer>().sortingOrder = sortingOrder;
 }
 
 void Update(){
 	backgroundSpeed = backgroundSpeed + rate*0.001f;
 	background.material.mainTextureOffset = new Vector2(backgroundSpeed%1, yOffet);

 }
 
}
