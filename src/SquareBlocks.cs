/*
 * Holds the block type and obstacle type of one square.
 */
using UnityEngine;

public class SquareBlocks {
    public SquareTypes block;
    public SquareTypes obstacle;

    public SquareBlocks () {
	
	}
	

}
