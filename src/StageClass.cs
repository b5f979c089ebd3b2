/*
 * Produces the block order for each sub-level of a stage. It uses a pattern table and one
 * OrderClass whose transform methods are stored as delegates. The call sequence is SetStage, then
 * GeneratePatternOrder, then repeated GetNextElementsOrder calls. Even calls shuffle a fresh
 * order, and odd calls apply the queued transforms to that same order. Every delegate mutates the
 * shared list returned by GetCurrentOrder, so earlier returned lists change as well.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageClass
{
	const int nMaxStage = 20;
	const int nMaxSubLevel = 5;

	int currentStageIndex;
	int currentSubLevelIndexX2;
	OrderClass pOrderClass;
	List<deliContainer> arrDelicator;
	List<deliContainer> sublevelOrder;

	deliContainer makeOrder;
	deliContainer makeRandOrder;

	bool isPlayable; //pattern 정보가 유효한지에 대한 bool형

	//배열의 숫자(Index)에 따른 기능은 할당.
	public StageClass()
	{
		//기본 배열을 만든다.
		SetStageInfo();
		// The order starts as four entries on a 2×2 grid.
		pOrderClass = new OrderClass(4, 2, 2);
		sublevelOrder = new List<deliContainer>();

		//delicator의 이름을 함수에 차례대로 매칭
		arrDelicator = new List<deliContainer>(5);
		// Positions 0–4 here are the indices used by GetPattern's PatternType cast and by the bit
		// test in GeneratePatternOrder.
		arrDelicator.Add(new deliContainer(pOrderClass.changeVertical));
		arrDelicator.Add(new deliContainer(pOrderClass.changeHorizontal));
		arrDelicator.Add(new deliContainer(pOrderClass.reverseOrder));
		arrDelicator.Add(new deliContainer(pOrderClass.turnClockOrder));
		arrDelicator.Add(new deliContainer(pOrderClass.turnCounterClockOrder));

		makeOrder = new deliContainer(pOrderClass.makeOrder);
		makeRandOrder = new deliContainer(pOrderClass.makeRandOrder);
	}

	int[,] StageTable {
		get;
		set;
	}

	public List<int> GetCurrentOrder(){ 
		return pOrderClass.getOrder (); 
	}

	public deliContainer GetPattern(PatternType patternType){
		return arrDelicator [((int)patternType)];
	}

	public void AddBox(){
		pOrderClass.addBox ();
	}

	//원하는 콤비네이션 길이로 바꾸기 용
	public void SetOrderLength(int orderLength){
		pOrderClass.setOrderLength (orderLength);
	}
		
	private void SetStageInfo()
	{
		// Arrays are references, so the writes below change GameConfig.PATTERN_TABLE itself.
		StageTable = GameConfig.PATTERN_TABLE;
		//각 스테이지에 따른 패턴을 넣어준다.

		// 약식 Test
		if( DataManager.Instance.currentGameMode == GameMode.TestMode 
		   || DataManager.Instance.currentGameMode == GameMode.SurvivalMode)
		{
			StageTable[0,0] = 31;
			StageTable[0,1] = 0;
		}
		//Classic
		if (DataManager.Instance.currentGameMode == GameMode.ClassicMode) {
			StageTable[0,0] = 4;
			StageTable[0,1] = 0;
		}
	}

	//stage에 진입할 때 사용하는 함수. nStage0부터 시작
	public void SetStage(int _nNumStage)
	{
		//예외처리
		if (_nNumStage<0)
			Debug.LogError("error nNumStage");

		currentStageIndex = _nNumStage;
		// Starting at −1 makes the first GetNextElementsOrder call land on 0, the even step of
		// sub-level 0.
		currentSubLevelIndexX2 = -1;
	}

	public List<int> GetNextElementsOrder(){

		if (!isPlayable)
		{
			Debug.LogError("There is no pattern order");
		
		}

		// The counter steps twice per sub-level. Values 0 and 1 both mean sub-level 0 (new order,
		// then transformed), and 2 starts sub-level 1.
		currentSubLevelIndexX2++;
		//심화 숫자
		if (currentSubLevelIndexX2%2 == 0)
		{

			if(currentStageIndex<nMaxStage && currentStageIndex<0)
				Debug.LogError("nNumStage Error");
			if(currentSubLevelIndexX2/2<0)
				Debug.LogError("nNumSet Error");

			// A zero table entry, or reaching sub-level 4, returns null to mark the end of the
			// stage.
			if (StageTable[currentStageIndex,currentSubLevelIndexX2/2] == 0 || currentSubLevelIndexX2/2 >= 4)
				return null;
			
			makeRandOrder();
			return pOrderClass.getOrder();
		}
		// 기존 숫자 출력
		else
		{
			if (currentStageIndex >= nMaxStage)
				Debug.LogError ("nNumStage error");

			// The queued transforms run in list order on the current sequence. Clearing the queue
			// afterwards makes the next sub-level start with no transforms until
			// GeneratePatternOrder runs again.
			for (int i = 0; i < sublevelOrder.Count; i++) 
				sublevelOrder [i].Invoke ();
			sublevelOrder.Clear ();

			return pOrderClass.getOrder();
		}
	}

	public void GeneratePatternOrder(List<int> patternOrder){
		
		for (int i = 0; i < patternOrder.Count; i++) {
			// A pattern index p is queued only if bit p is set in the table entry. For example, an
			// entry of 6 (binary 110) keeps indices 1 and 2.
			if (((1 << patternOrder [i]) 
				& StageTable [StageManager.Instance.currentStageIndex, StageManager.Instance.currentSubLevelIndex]) != 0) {
				sublevelOrder.Add (arrDelicator [patternOrder [i]]);
			}
		}

		isPlayable = true;
	}

	public List<int> GenerateRandomFullPatternOrders(){

		int patternLegnth = nMaxSubLevel;
		List<int> nextpatternOrders = new List<int>();
		int[] tempOrder = new int[patternLegnth];
		for(int i = 0; i < patternLegnth; i++)
			tempOrder[i] = i;

		// Five random swaps over 0–4. Because swaps never add or drop values, the result is always
		// a permutation of 0–4.
		for(int i = 0; i < patternLegnth; i++)
		tempOrder.RandomSwap ();

		for(int i = 0; i < patternLegnth; i++)
			nextpatternOrders.Add(tempOrder[i]);

		return nextpatternOrders;
	}

}
