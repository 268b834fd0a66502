/*
 * Runs the lose window. On showLoseWindow it waits 3 s, plays the lose close sound and calls
 * Close(0.5f) on each door animator. It then waits 0.5 s and does the same for each button
 * animator. A finish event arriving first sets finished, so the lose sequence never runs after a
 * finish, and any repeat lose event is ignored. Restart reloads the active scene; Next stops the
 * music and loads Menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LosePanelController : MonoBehaviour
{
    public UIPanel losePanel;

    public UIDoorAnimator[] animators;

    public UIDoorAnimator[] butAnimators;

    bool finished;

    void Start() {

    }

    void OnEnable()
    {
        GameEventManager.showFinishWindow += Cancel;
        GameEventManager.showLoseWindow += Show;
        GameEventManager.loseRestartBut += Restart;
        GameEventManager.loseNextBut += Next;
    }

    void OnDisable()
    {
        GameEventManager.showFinishWindow -= Cancel;
        GameEventManager.showLoseWindow -= Show;
        GameEventManager.loseRestartBut -= Restart;
        GameEventManager.loseNextBut -= Next;
    }

    void Cancel()
    {
        finished = true;
    }

    void Restart()
    {
        Debug.Log("Restart");
        AppInfo.LoadScene(SceneManager.GetActiveScene().name);
    }

    void Next()
    {
        GameMusicPlayer.Instance.Stop();
        AppInfo.LoadScene("Menu");
    }

    void Show()
    {
        StartCoroutine(IEShow());
    }

    IEnumerator IEShow() {
        if(!finished) {
            finished = true;
            yield return new WaitForSeconds(3);
            InterfaceSound.instance.PlayLoseWindowClose();
            for(int i = 0; i < animators.Length; i++) {
                animators[i].Close(0.5f);
            }
            yield return new WaitForSeconds(0.5f);
            for (int i = 0; i < butAnimators.Length; i++)
            {
                butAnimators[i].Close(0.5f);
            }
        }
    }
}
