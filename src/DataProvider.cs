/*
 * Returns a fixed lookup table chosen by count, mapping each key from 0 up to count to an integer.
 * For example, count 3 gives {0:0, 1:0, 2:2, 3:23}. A new dictionary is built on every call, so
 * callers may change it without affecting later calls, and each call logs the count.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider {

	public static Dictionary<int,int> GetSpot(int count){
		Dictionary<int,int> tempDict = new Dictionary<int,int>();
		Debug.Log ("count :::::::    "+count);
		// Only counts 1 to 10 have a table; zero, negative or larger counts match no case and
		// return an empty dictionary, so a caller reading a key from it gets a
		// KeyNotFoundException.
		switch (count) {
		case 1:
			tempDict.Add(0,0);
			tempDict.Add(1,2);
			break;
		case 2:
			tempDict.Add(0,0);
			tempDict.Add(1,0);
			tempDict.Add(2,10); 
			break;
		case 3:
			tempDict.Add(0,0);
			tempDict.Add(1,0);
			tempDict.Add(2,2); 
			tempDict.Add(3,23);
			break;
		case 4:
			tempDict.Add(0,0);
			tempDict.Add(1,0);
			tempDict.Add(2,1);  
			tempDict.Add(3,5);
			tempDict.Add(4,55);
			break;
		case 5:
			tempDict.Add(0,0);
			tempDict.Add(1,0);
			tempDict.Add(2,0); 
			tempDict.Add(3,2);
			tempDict.Add(4,20);
			tempDict.Add(5,300);
			break;
		case 6:
			tempDict.Add(0,0);
			tempDict.Add(1,0);
			tempDict.Add(2,0); 
			tempDict.Add(3,1);
			tempDict.Add(4,6);
			tempDict.Add(5,55);
			tempDict.Add(6,1000);
			break;
		case 7:
			tempDict.Add(0,1);
			tempDict.Add(1,0);
			tempDict.Add(2,0); 
			tempDict.Add(3,0); 
			tempDict.Add(4,2); 
			tempDict.Add(5,20);
			tempDict.Add(6,100); 
			tempDict.Add(7,5000); 
			break;
		case 8:
			tempDict.Add(0,2);
			tempDict.Add(1,0);
			tempDict.Add(2,0); 
			tempDict.Add(3,0); 
			tempDict.Add(4,0); 
			tempDict.Add(5,6);
			tempDict.Add(6,75); 
			tempDict.Add(7,550); 
			tempDict.Add(8,10000); 
			break;
		case 9:
			tempDict.Add(0,2);
			tempDict.Add(1,0);
			tempDict.Add(2,0); 
			tempDict.Add(3,0); 
			tempDict.Add(4,0); 
			tempDict.Add(5,5); 
			tempDict.Add(6,20); 
			tempDict.Add(7,125); 
			tempDict.Add(8,3000); 
			tempDict.Add(9,30000); 
			break;
		case 10:
			tempDict.Add(0,5);
			tempDict.Add(1,0);
			tempDict.Add(2,0); 
			tempDict.Add(3,0); 
			tempDict.Add(4,0); 
			tempDict.Add(5,2); 
			tempDict.Add(6,10);
			tempDict.Add(7,45); 
			tempDict.Add(8,300); 
			tempDict.Add(9,5000); 
			tempDict.Add(10,100000); 
			break;
		}
		return tempDict;
	

	}

}
