using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a sequence of block indices on an nWidth x nHeight grid, where index = y*nWidth + x.
/// </summary>
public class OrderClass
{
	int nNumBox;
	//루틴을 기록하는 배열
	List<int> arrOrder;

	/// <summary>
	/// The default order cycles through the boxes, e.g. 6 steps on a 2x2 grid gives 0,1,2,3,0,1.
	/// </summary>
	public OrderClass(int _nNumOrder, int _nWidth = 2, int _nHeight = 2){
		nNumOrder = _nNumOrder;
		nWidth = _nWidth;
		nHeight = _nHeight;

		//bat
		nNumBox = nWidth * nHeight;
		//orderbox
		arrOrder = new List<int>();

		for(int i = 0; i<nNumOrder; i++)
			arrOrder.Add(i%nNumBox);
	}

	public int nNumOrder
	{
		get;
		set;
	}

	public int nWidth
	{
		get;
		set;
	}

	public int nHeight
	{
		get;
		set;
	}

	/// <summary>
	/// _nNumRow picks a template row, and row 2 holds index 4, which is outside a 2x2 grid. Each
	/// template row has four entries, so this assumes nNumBox is at most 4.
	/// </summary>
	public void makeTemplateOrder(int _nNumRow){
		int[,] arrTemplate = {{0,1,3,2},{0,1,2,3},{0,4,1,2}};
		for(int i = 0; i<nNumOrder; i++)
		{
			arrOrder[i] = arrTemplate[_nNumRow, i%nNumBox];
		}
	}

	/// <summary>
	/// Grows the grid by one in each direction and makes the order length equal the new box count,
	/// e.g. 2x2 becomes 3x3 with 9 steps. Then it reshuffles the order.
	/// </summary>
	public void addBox(){
		//타일의 수를 추가
		nWidth++;
		nHeight++;

		//bat의 총 길이를 갱신
		nNumBox = nWidth*nHeight;
		nNumOrder = nWidth*nHeight;

		//정답 배열
		arrOrder.Clear();
		for(int i = 0; i<nNumOrder; i++)
			arrOrder.Add(i%nNumBox);

		makeRandOrder();
	}

	//생성 되는 길이를 정해줌 배치판 모양에 관계없이
	public void setOrderLength(int orderLength){
		if (orderLength < nNumBox)
			Debug.LogError("Order length is too short");
		nNumOrder = orderLength;
		arrOrder.Clear();
		for (int i = 0; i < nNumOrder; i++)
			arrOrder.Add(i % nNumBox);
		makeRandOrder ();
	}

	//get array
	public List<int> getOrder(){return arrOrder;}

	//정답을 만들어주는 함수
	// deligator로 활용
	public void makeOrder()
	{
		for(int i = 0; i<nNumOrder; i++)
			arrOrder[i] = i%nNumBox;
	}


	//정답을 순서와 상관없이 만들어주는 함수
	// deligator로 활용
	public void makeRandOrder()
	{
		int nTemp;
		int nLeftBox = nNumBox;
		int[] arrLog = new int[nNumBox];

		for(int i = 0; i<nNumOrder; i++)
		{
			arrOrder[i] = 0;
		}
		for(int i = 0; i < nNumBox; i++)
		{
			arrLog[i] = 0;
		}

		//첫번째 상자를 더하기
		nTemp = Random.Range(0, nNumBox);
		arrOrder[0] = nTemp;
		nLeftBox--;
		arrLog[nTemp]++;

		for(int i = 1; i<nNumOrder; i++)
		{
			//남은 순서 > 남은 상자
			if(nNumOrder - i > nLeftBox)
			{
				// Drawing from a range one smaller and then bumping values at or above the
				// previous box skips the previous box without a retry loop.
				nTemp = Random.Range(0, nNumBox-1);
				if(nTemp >= arrOrder[i-1])
					nTemp++;
			
				arrOrder[i] = nTemp;
			
				if(arrLog[nTemp] == 0)
					nLeftBox--;
				arrLog[nTemp]++;
			}
			//루틴 처음 초기화
			else
			{
				// nTemp counts down over the unused boxes in index order, so it picks the nTemp-th
				// unused box.
				nTemp = Random.Range(0, nLeftBox);
			
				

				for ( int j = 0; j < nNumBox; j ++ )
				{
					//나온 숫자엔 아무 일도하지 않음
					if(nTemp == 0 && arrLog[j] == 0)
					{
						arrOrder[i] = j;
						nLeftBox--;
						arrLog[j]++;
						break;
					}
					if(arrLog[j] == 0)
						nTemp --;
				}
			}
		}
	}


	/// <summary>
	/// Mirrors each index top-to-bottom by shifting it by whole rows. On a 2x2 grid, index 1 (x=1,
	/// y=0) becomes 3.
	/// </summary>
	public void changeVertical()
	{
		//배치판 세로 거울 변환
		int nX;
		for ( int i = 0 ; i < nNumOrder ; i++)
		{
			//i번째 좌표의 실제 y좌표
			int nOriginalY = getY(arrOrder[i]);
			//block이 되어있던 곳의 값
			nX = arrOrder[i];
			//block이 배치판 세로 반전해서 있어야 하는 곳의 y좌표
			int nY = nHeight - nOriginalY - 1;

			//y값의 차이에 따른 위치 조정
			arrOrder[i] = (nY - nOriginalY)*nWidth + nX;
		}
	}

	/// <summary>
	/// Mirrors each index left-to-right within its row. On a 2x2 grid, index 2 becomes 3.
	/// </summary>
	public void changeHorizontal()
	{

		int nY;

		//배치판 가로 거울 변환
		for ( int i = 0 ; i < nNumOrder ; i ++ )
		{
			//i번째 좌표의 실제 x좌표
			int nOriginalX = getX(arrOrder[i]);
			//block이 되어있던 곳의 값
			nY = arrOrder[i];
			//block이 배치판 가로 반전해서 있어야 하는 곳의 x좌표
			int nX = nWidth - nOriginalX - 1;

			//x값의 차이만큼 arrOrder 조정
			arrOrder[i] = nX - nOriginalX + nY ;
		}
	}

	//순서 역순
	public void reverseOrder()
	{
		int nTemp;
		for ( int i = 0 ; i < nNumOrder/2 ; i++ )
		{
			nTemp = arrOrder[i];
			arrOrder[i] = arrOrder[nNumOrder-i-1];
			arrOrder[nNumOrder-i-1] = nTemp;
		}
	}

	//시계 방향 변환
	public void turnClockOrder(){

		if(nWidth != nHeight)
		{
			Debug.Log("widht != height");
			return;
		}

		int nOriginalX,nOriginalY,nVariationY;
		int nTemp=nWidth;

		for(int i =0 ; i< nNumOrder ; i++)
		{
			//변환시키기 이전 값
			nOriginalX =getX(arrOrder[i]);
			nOriginalY =getY(arrOrder[i]);
			nVariationY = nTemp - nOriginalY -1;
			arrOrder[i] = getValue(nOriginalX,nVariationY);
		}
	}

	//반시계 방향 변환
	public void turnCounterClockOrder()
	{
		if(nWidth != nHeight){
			Debug.Log("widht != height");
			return;
		}

		int nOriginalX,nOriginalY,nVariationX;
		int nTemp=nWidth;

		for(int i =0 ; i< nNumOrder ; i++){
			//변환시키기 이전 값
			nOriginalX =getX(arrOrder[i]);
			nOriginalY =getY(arrOrder[i]);
			nVariationX = nTemp - nOriginalX-1;
			arrOrder[i] = getValue(nVariationX,nOriginalY);
		}
	}

	//x 좌표값을 추출
	private int getX(int _nValue){
		return _nValue%nWidth;
	}

	//y좌표값을 추출
	private int getY(int _nValue){
		return _nValue/nWidth;
	}
	/// <summary>
	/// The first argument is multiplied by the width, so it is the row.
	/// </summary>
	private int getValue(int _nY, int _nX){
		return nWidth*_nY+_nX;
	}
}
