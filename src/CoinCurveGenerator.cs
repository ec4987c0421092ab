/*
 * Places coins along a cubic Bezier arc over a jump, in a static method that keeps only the two
 * end offsets between calls. The jump type sets the arc's length, the lift of its control points
 * and how much is trimmed from each end. The coin count grows with the player's run speed. Each
 * coin is spawned through the coin manager, added to the cell and marked FromCurve.
 */
using UnityEngine;

public class CoinCurveGenerator : MonoBehaviour
{
	public enum JumpType
	{
	    STANDARD = 0,
	    SPRING = 1,
	    RAMP = 2
	}
    /// <summary>
    /// Shared by all calls and reassigned on each one according to the jump type.
    /// </summary>
    private static float curveStartOffset = 0, curveEndOffset;

    public static void GenerateCurve(Vector3 Position, float length, stCell cell, GameCoinManager coinManager, int minCoins, int maxCoins, JumpType jumpType, bool fromCenter, float boostMult)
    {
        int amountToSpawn = minCoins;
        float jumpMod = 1.25f;
        
        if (jumpType == JumpType.STANDARD)
        {
            length *= 1f;
            jumpMod = 1.25f;
            curveStartOffset = 0;
            curveEndOffset = 0f;
        }
        else if (jumpType == JumpType.RAMP)
        {
            length *= 1.6f;
            jumpMod = 1.95f;
            curveStartOffset = 0.1f;
            curveEndOffset = 0.1f;
        }
        else if (jumpType == JumpType.SPRING)
        {
            length *= 2.5f;
            jumpMod = 5.3f;
            curveStartOffset = 0.2f;
            curveEndOffset = 0.2f;
        }
        
        if (fromCenter)
            Position -= Vector3.forward * (length / 2);
        
        // Calculates the number to spawn based on run speed
        amountToSpawn += (int)((maxCoins - minCoins) * (2.5f * ((GameData.PlayerRunSpeed / boostMult) - 0.4f) + 0.1f));
        
        Vector3[] coinPositions = new Vector3[amountToSpawn];
        Vector3[] ControlPoints = new Vector3[4];
        ControlPoints[0] = Position;     
        ControlPoints[3] = Position + new Vector3(0f, 0f, length);
        // Both inner control points are lifted by jumpMod, at one third and two thirds of the
        // length.
        ControlPoints[1] = Vector3.Lerp(ControlPoints[0], ControlPoints[3], 0.33f) + new Vector3(0f, jumpMod, 0);
        ControlPoints[2] = Vector3.Lerp(ControlPoints[0], ControlPoints[3], 0.66f) + new Vector3(0f, jumpMod, 0);
        // Spreads the samples over the untrimmed part of the curve: for a spring jump with 11
        // coins, the step is 0.6 / 10 = 0.06, so t runs from 0.2 to 0.8.
        float interpolationStep = (1 - (curveStartOffset + curveEndOffset)) / (amountToSpawn - 1);
        for (int i = 0; i < amountToSpawn; ++i)
        {
            coinPositions[i] = AVUtility.Bezier(ControlPoints, (i * interpolationStep) + curveStartOffset);
            cell.m_Coins.Add(coinManager.SpawnCoin(coinPositions[i]));
            cell.m_Coins[cell.m_Coins.Count - 1].FromCurve = true;
        }      
    }
}
