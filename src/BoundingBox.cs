/*
 * Integer rectangle built from explicit values or from a RectTransform's anchored position and
 * size, rounded up with CeilToInt. scale multiplies and rounds up again, checkBounds clamps
 * position at zero and size at the given maximum, and contains counts edges as inside, so x 0 with
 * w 10 contains 10. Being a struct, calling set or scale on a copy leaves the original unchanged.
 */
using UnityEngine;

#pragma warning disable 660,661

public struct BoundingBox 	{
    public int x;
	public int y;
	public int w;
	public int h;
	public RectTransform rt;
	
	public BoundingBox ( int x, int y, int w, int h ){
		this.x = x; this.y = y; this.w = w; this.h =h;
		this.rt = null;
	}

	public BoundingBox(RectTransform rt){
		this.x = Mathf.CeilToInt(rt.anchoredPosition.x);
		this.y = Mathf.CeilToInt(rt.anchoredPosition.y);
		this.w = Mathf.CeilToInt(rt.rect.width);
		this.h = Mathf.CeilToInt( rt.rect.height);
		this.rt = rt;
	}
	
	public void set(int x, int y, int w, int h){ 
		this.x = x; this.y = y; this.w = w; this.h =h;
	}
	public void set(Vector2 pos, Vector2 size){
		this.x = Mathf.CeilToInt(pos.x); this.y = Mathf.CeilToInt(pos.y); 
		this.w = Mathf.CeilToInt(size.x); this.h = Mathf.CeilToInt(size.y);
	}
	
	public void scale(float sx, float sy){
		x = Mathf.CeilToInt(x * sx);
		y = Mathf.CeilToInt(y * sy);
		w = Mathf.CeilToInt(w * sx);
		h = Mathf.CeilToInt(h * sy);
	}
	
	public void checkBounds(int ww, int hh ){
		if ( x<0 ){x = 0;}
		if ( y<0 ){y = 0;}
		if ( w>ww ){w = ww;}		
		if ( h>hh) {h = hh;}		
	}
	
	/// <summary>
	/// With a RectTransform, the clone re-reads its current layout, dropping any set, scale or
	/// checkBounds changes made to this value.
	/// </summary>
	public BoundingBox clone(){
		if ( rt == null ){ return new BoundingBox( x, y, w, h ); }
		return new BoundingBox( rt );
	}
	
	public bool contains(Vector2 pos) {
		return pos.x>= x && pos.y >= y && pos.x <= x+w && pos.y <= y+h ;
	}

	public bool equals ( BoundingBox other ) { 
		return other.x == x && other.y == y && other.w == w && other.h == h;
	}

	public override string ToString(){
		return "x:" + x +",y:" + y +",w:" +w +",h:" +h;
	}
}
