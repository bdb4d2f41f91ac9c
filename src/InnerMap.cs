/*
 * Minimap inner-rect component that caches its RectTransform and reports a radius taken from the
 * rect's local corners.
 */
using UnityEngine;
using UnityEngine.UI;

// this script must be put on the inner map rect

[RequireComponent (typeof(Image))]
[AddComponentMenu("MiniMap/Inner map")]
public class InnerMap : MonoBehaviour {
	
	private RectTransform _innerMapRect;
	
	public RectTransform InnerMapRect {
		get {
			if(!_innerMapRect){
				_innerMapRect = GetComponent<RectTransform>() ;
			}
			return _innerMapRect;
		}
	}

	/// <summary>
	/// Uses the bottom-left local corner, so a centered 200 by 100 rect gives corner (-100, -50)
	/// and radius 50.
	/// </summary>
	public float getMapRadius(){
		Vector3[] corners = new Vector3[4];
		InnerMapRect.GetLocalCorners(corners);
		
		float radius ;
		if(Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y)){
			radius = Mathf.Abs(corners[0].x);
		}else{
			radius = Mathf.Abs(corners[0].y);
		}
		return radius;
	}
}
