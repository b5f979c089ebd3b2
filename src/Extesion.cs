/*
 * Swaps two randomly chosen elements of an int array in place. If both picks hit the same index,
 * the array stays unchanged.
 */
using UnityEngine;

static class Extesion {
	public static void RandomSwap(this int[] myArr){
		//인덱스를 임의로 바꾸는 함수
		int nTemp = 0;
		int nFirstTemp = Random.Range(0, myArr.Length);
		int nSecondTemp = Random.Range(0, myArr.Length);

		nTemp = myArr[nFirstTemp];
		myArr[nFirstTemp] = myArr[nSecondTemp];
		myArr[nSecondTemp] = nTemp;
	}
}
