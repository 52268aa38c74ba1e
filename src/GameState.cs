/*
 * Holds the current game phase in one static field that all code reads.
 */
using UnityEngine;

public class GameState {
		
	public enum _currentState {none = 0, Setup, Normal, Pause, Dead, GameStart, SelectCar, GameRestart}
	
	public static _currentState m_currentState = _currentState.none;
}
