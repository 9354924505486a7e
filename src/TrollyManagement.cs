/*
 * Holds fixed lookup tables as public array fields and has no methods. Unity does not serialize
 * jagged or multidimensional arrays, so the values come only from these initializers. Most tables
 * have twenty rows or columns, matching the twenty entries of levelToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrollyManagement : MonoBehaviour
{
	
	/// <summary>
	/// Three rows of one Vector3 each; rows two and three are equal.
	/// </summary>
	public Vector3[][] arrowDistance =
	{
				new Vector3[] { new Vector3( 0f, 1.7f, -0.6f)},
				new Vector3[] { new Vector3( 0f, 1.62f, -0.6f)},
				new Vector3[] { new Vector3( 0f, 1.62f, -0.6f)}
	};
	
	/// <summary>
	/// Each number from 1 to 20 appears exactly once, in a shuffled order.
	/// </summary>
	public int[] levelToLoad =
	{
		1,3, 6, 4, 5, 2,8,14,7,10,12,11,18,9,15,16,17,13,19,20
	};

	/// <summary>
	/// Row i holds only the value i, from 0 to 19.
	/// </summary>
	public int[][] propsPosition =
	{
	        new int[]{0},
	        new int[]{1},
	        new int[]{2},
			new int[]{3},
			new int[]{4},
			new int[]{5},
			new int[]{6},
			new int[]{7},
			new int[]{8},
			new int[]{9},
			new int[]{10},
			new int[]{11},
			new int[]{12},
			new int[]{13},
			new int[]{14},
			new int[]{15},
			new int[]{16},
			new int[]{17},
			new int[]{18},
			new int[]{19}
	};

	/// <summary>
	/// The first value of each row counts from 1 to 20 in order; the three to eight values after it
	/// vary by row.
	/// </summary>
	public int[][] animalwaypoints =
	{
	    new int[] {1,1,1,1},// {CAT-POS1}
	    new int[] {2,2,2,2},// {BABY BUNNY-POS1}*large animal
	    new int[] {3,3,3,2},// {DUCK-POS1} 
		new int[] {4,1,1,1,1},// {CAT-POS2}
		new int[] {5,1,2,3},// {DUCK-POS1} 
		new int[] {6,2,2,3},// {RABBIT-POS1}
		new int[] {7,1,2,1,2,1},    //B1
		new int[] {8,2,3,2,1,2},            //B2
		new int[] {9,2,1,2,1},              //B3
		new int[] {10,1,2,3,1,2},             // B4
		new int[] {11,1,2,1},               //B5
		new int[] {12,1,2,1},               //B6
		new int[] {13,1,2,4,3},              //B7
		new int[] {14,4,2,2},               //B8
		new int[] {15,2,2,4,1},             //B9
		new int[] {16,1,3,1,4},             //B10
		new int[] {17,2,3,1,4},              //C1
		new int[] {18,1,2,3,4},            //C2
		new int[] {19,2,1,2,4,2},         //C3
		new int[] {20,1,2,3,4,1,2,3,4}         //C4
	};

	/// <summary>
	/// A single row of 13 values, identical to levelCoinTarget, read as [0][k] with k from 0 to 12.
	/// </summary>
	public int[][] AiAnimal =
	{
		new int[] { 34,58,70,58,41,60,125,120,125,173,166,166,204}
    };
	public int[][] levelCoinTarget =
	{
		new int[]{ 34,58,70,58,41,60,125,120,125,173,166,166,204}
    };

	/// <summary>
	/// Twenty rows of four to nine values between 0 and 85. Several values repeat across rows; for
	/// example, rows one to three all start with 0.
	/// </summary>
	public int[][] levelPath = {
		new int[] {0,1,2,3},
		new int[] {0,4,5,6},
		new int[] {0,1,2,7},
		new int[] {3,6,8,9,10},
		new int[] {8,11,12,13},
		new int[] {7,14,15,16},
		new int[] {1,17,18,19,20,21},
		new int[] {22,23,24,25,26},
		new int[] {27,28,29,30,31},
		new int[] {32,33,34,35,36,37},
		new int[] {38,39,40,85},
		new int[] {41,42,43,44},
		new int[] {45,46,47,48},
		new int[] {49,50,51,52},
		new int[] {53,54,55,56,57},
		new int[] {58,59,60,61},
		new int[] {62,63,64,65},
		new int[] {66,67,68,69},
		new int[] {70,71,72,73,74,75},
		new int[] {76,77,78,79,80,81,82,83,84},
	};

	/// <summary>
	/// As in animalwaypoints, the first value counts from 1 to 20; the rest lie between 0 and 4.
	/// </summary>
	public int[][] levelAnimalType =
	{
		new int[] { 1, 0,1,2},//CAT
		new int[] {2, 0,1,2,3},//BABYBUNNY
		new int[] { 3, 2,1,0 },//DUCK
		new int[] { 4, 1,1,2,0},//CAT
		new int[] { 5,0,0,2},//DUCK
		new int[] { 6,0,1,2},//BABYBUNNY

        new int[] { 7,0,1,3,2,1},//BREAD
        new int[] { 8,1,2,1,0,2},//FISH
        new int[] { 9,2,1,0,3,2},//MEAT
        new int[] { 10,1,2,3,0,2},//EGG
        new int[] { 11,2,2,2},//YOGURT
        new int[] { 12,2,2,2},//MILK
        new int[] { 13,2,3,4},//VEGETABLES
        new int[] { 14,4,4,2},//NOODLE

        new int[] { 15, 2,4,4,2},//AVOCADO
        new int[] { 16, 2,2,4,2},//GRANOLA
        new int[] { 17, 2,4,2,2},//CAPCAKE
        new int[] { 18, 2,4,2,2},//DUNKAROOS

        new int[] { 19, 0,1,2,3,4,3},//E1
        new int[] { 20, 0,1,2,3,4,1,2,3},//E2
    };

	/// <summary>
	/// Two identical rows of twenty values, read as [row, column]; for example, [0,2] and [1,2] are
	/// both 50.
	/// </summary>
	public int[,] levelTimer =
	{
	  {20,25,50,50,60,60,65,75,100,80,100,80,140,100,190,150,150,170,190,190},//none
	 {20,25,50,50,60,60,65,75,100,80,100,80,140,100,190,150,150,170,190,190}//ramp
	};
	
	/// <summary>
	/// Every one of the forty entries is 50.
	/// </summary>
	public int[,] extraTime =
	{
		{ 50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50 },
		{ 50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50,50 }
	};
	
}
