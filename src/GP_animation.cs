/*
 * Drives two in-game banners. The target-task banner gets its text from PlayerPref.MissionTask on
 * Awake, and the extra-task banner takes its text as an argument. Each banner slides in and slides
 * out ten seconds later through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_animation : MonoBehaviour
{
    public Canvas m_Canvas;
    public GAui TargetTask, ExtraTaskComplete;
    public Text TxtTargetTask, TxtExtraTaskComple;
    void Awake()
    {
        TxtTargetTask.text = "" + PlayerPref.MissionTask;
        if (enabled)
        {
            // The system flag is cleared only while this component is enabled.
            GUIAnimSystem.Instance.m_AutoAnimation = false;
        }

    }
    public void TargetTaskTextShow()
    {
        TargetTask.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("TargetTaskTextHide", 10f);
    }
    public void TargetTaskTextHide()
    {
        TargetTask.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
    public void ExtraTaskCompleteShow(string Task)
    {
        // Callers pass the full message, such as a progress count like "Target Destroy 2/5".
        TxtExtraTaskComple.text = Task;
        ExtraTaskComplete.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("ExtraTaskCompleteHide", 10f);
    }
    public void ExtraTaskCompleteHide()
    {
        ExtraTaskComplete.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
}
