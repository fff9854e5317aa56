/// <summary>
/// The UI panels, in the order of GameController.uiPanels that showPanel maps them to.
/// </summary>
public enum UIPanelsName {
    startPanel,
    waitingToStartPanel,
    ingamePanel,
    gameoverPanel,
    oneMoreChancepanel
}
