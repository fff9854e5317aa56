/// <summary>
/// Game states, of which only waiting to start is declared.
/// </summary>
public enum GameStates {
    waitingToStart
}
