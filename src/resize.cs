/*
 * Static helpers turn a button's authored inset size into two divisors kept in static fields,
 * which callers divide Screen.width by for the width and the height.
 */
using UnityEngine;

public class resize : MonoBehaviour {
	public static float finalVariationResolution;
	public static float initialVariationResolution;
	public static float xResizeVal;
	public static float yResizeVal;
	
	public static float pageres=1280;
	public static float minscreen=480;
	public static void getBtnRect(float buttonwidth,float buttonheight)
	{
		initialVariationResolution=buttonwidth/buttonheight;
	}
	
	public static void resizeBtnWidth(float buttonwidth,float pageres,float minscreen)
	{
		xResizeVal=buttonwidth*minscreen/pageres;
	}
	
	public static void resizeBtnHeight(float minscreen,float xdashval)
	{
		yResizeVal=minscreen/xResizeVal;
	}
	
	public static void adjustYFitResol()
	{
		finalVariationResolution=initialVariationResolution*yResizeVal;
	}
	
	/// <summary>
	/// Each step reads what the previous step wrote, so the order matters. For 256x128: ratio 2,
	/// xResizeVal 256*480/1280=96, yResizeVal 480/96=5, final 2*5=10.
	/// </summary>
	public static void buttoncalculations(float buttonwidth,float buttonheight)
	{
	getBtnRect(buttonwidth,buttonheight);
	resizeBtnWidth(buttonwidth,pageres,minscreen);
	resizeBtnHeight(minscreen,xResizeVal);
	adjustYFitResol();		
	}
}
