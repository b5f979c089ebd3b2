/*
 * Picks a survival round from 28 candidates: four lengths times seven pattern codes. Each
 * candidate gets a difficulty, which is normalised against the maximum and mapped to a time. A
 * bell curve centred on the basis time weights that time, and the weights become a cumulative
 * distribution sampled with a seeded Random. The same seed and basis therefore give the same
 * result.
 */
using System;

namespace MilaTec
{
	internal static class SurvivalPatternGenerator
	{
		private static double getDifficult(int _nLength, int _nPattern)
		{
			double l = _nLength;
			double p = _nPattern;
		
			// A polynomial in the length index l (0–3) and the pattern slot p (0–6). At l = 0, p =
			// 0 it gives 1.1.
			double st = 1.1 +(3.032434783*l) +(0.3*p) +(0.279130435*l*l) +(0.1*p*p) +(0.442857143*l*p)
			+(0.285714286*l*l*p) +(2.8*l*p*p) +(0.188695652*l*l*l) +(0.05*p*p*p) +(0.007826*l*l*l*l)
			-(0.028571429*l*l*l*p);

			return st;
		}

		private static double getBatchTime(double _dDifficult)
		{
			// This equals ln(d·(e³−1)+1)/3. It maps a normalised difficulty of 0 to 0 and 1 to
			// ln(e³)/3 = 1.
			return Math.Log((_dDifficult/(1/(Math.Exp(3)-1)))+1)/3;
		}

		private static double getRate(double _dBatchTime, double _dBasisTime)
		{
			// A Gaussian with 2σ² = 0.0002, so σ = 0.01. The rate is 1 at the basis time and about
			// 0.61 at 0.01 away.
			return Math.Exp(-((_dBatchTime - _dBasisTime) * (_dBatchTime - _dBasisTime) ) / 0.0002);
		}

		public static int[] GetPattern(double _dBasisTime, int _seed)
		{
			var rn = new Random (_seed);
			int temp1, ntemp2;


			//배열 선언
			double[,] poss = new double[4, 28];
			int[,] detail = new int[2, 28];

			int[] ArrPattern = { 2, 4, 1, 6, 3, 5, 7 };

			//난이도배열 초기화
			int n = 0;
			double maxDif = 0.0;
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 7; j++)
				{
					poss[0, n] = getDifficult(i, j);
					detail[0, n] = i;
					detail[1, n] = ArrPattern[j];

					if (poss[0, n] > maxDif)
						maxDif = poss[0, n];
					n++;
				}

			//난이도 순 정렬
			int m = 0;
			double dtemp = 0;
			int ntemp = 0;
			int ntemp3 = 0;
			// A bubble sort into ascending difficulty that moves the detail columns with each
			// swap, so each length and pattern stays attached to its own difficulty.
			for (n = 0; n < 28; n++)
			{
				m = 0;
				for (; m < 28-n-1; m++)
				{
					if (poss[0,m] > poss[0,m+1])
					{
						dtemp = poss[0,m];
						poss[0,m] = poss[0,m+1];
						poss[0,m+1] = dtemp;

						ntemp = detail[0,m];
						detail[0,m] = detail[0,m+1];
						detail[0,m+1] = ntemp;

						ntemp = detail[1,m];
						detail[1,m] = detail[1,m+1];
						detail[1,m+1] = ntemp;
					}
				}
			}

			double dTotal = 0;
			for (n = 0; n < 28; n++)
			{
				// maxDif was taken before sorting, so after this division the hardest entry is
				// exactly 1.
				poss[0, n] = poss[0,n] / maxDif;
				poss[1, n] = getBatchTime(poss[0, n]);
				poss[2, n] = getRate(poss[1, n], _dBasisTime);
				dTotal += poss[2, n];
			}

			//확률 재정비
			poss[3, 0] = poss[2, 0] / dTotal;
			// Running sums of the normalised rates. The last entry is close to 1, so the first
			// entry above rand picks a candidate in proportion to its rate.
			for (n = 1; n < 28; n++)
			{
				poss[3, n] = poss[3, n - 1] + (poss[2, n] / dTotal);
			}

			//난수 제작
			double rand = rn.NextDouble();

			int[] arrOut = new int[2];

			temp1 = 0;
			ntemp2 = 0;
			//타일 뽑기
			for (n = 0; n < 28; n++)
				if (poss[3, n] > rand)
				{
					// The length index 0–3 is output as 4–7.
					arrOut[0] = detail[0, n] + 4;
					temp1 = detail[1,n];

					//Change Horizontal
					if(temp1%2==1)
					{
						// Each flag bit of the pattern code adds to the output mask. Bit 0 adds 1
						// or 2 at random, bit 1 adds 4, and bit 2 adds 8 or 16 at random.
						if (rn.Next(0,2)==1)
						{
							ntemp2 += 2;
						}
						else
							ntemp2 += 1;
						
					}
					//Change Vertical
					if(temp1%4/2 == 1)
					{
						ntemp2 += 4;
					}
					//reverse or not
					if(temp1/4==1)
					{
						//Reverse order
						if (rn.Next(0,2)==1)
							ntemp2 += 16;
						else
							ntemp2 += 8;
					}

					arrOut[1] = ntemp2;

					return arrOut;
				}

			// This is reached when no cumulative entry exceeds rand, for example when every rate
			// is zero. The result is then {0, 0}.
			return arrOut;
		}



	}
}
