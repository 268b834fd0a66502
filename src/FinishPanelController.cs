/*
 * Runs the finish window. On showFinishWindow it waits 1 s, plays the close sound and calls
 * Close(1) on each door animator. It then waits another second and calls Close(0.7f) on each
 * button animator. A lose-window event arriving first sets finished, so the finish sequence never
 * runs after a loss, and any repeat finish event is ignored. Restart reloads the active scene
 * through AppInfo; Next stops the music and loads Menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FinishPanelController : MonoBehaviour
{
    public UIPanel finishPanel;

    public UIDoorAnimator[] animators;

    public UIDoorAnimator[] butAnimators;

    bool finished;

    void Start() {

    }

    void OnEnable()
    {
        GameEventManager.showLoseWindow += Cancel;
        GameEventManager.showFinishWindow += Show;
        GameEventManager.finishRestartBut += Restart;
        GameEventManager.finishNextBut += Next;
    }

    void OnDisable()
    {
        GameEventManager.showLoseWindow -= Cancel;
        GameEventManager.showFinishWindow -= Show;
        GameEventManager.finishRestartBut -= Restart;
        GameEventManager.finishNextBut -= Next;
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
            yield return new WaitForSeconds(1);
            InterfaceSound.instance.PlayFinishWindowClose();
            for(int i = 0; i < animators.Length; i++) {
                animators[i].Close(1);
            }
            yield return new WaitForSeconds(1);
            for (int i = 0; i < butAnimators.Length; i++)
            {
                butAnimators[i].Close(0.7f);
            }
        }
    }
}
