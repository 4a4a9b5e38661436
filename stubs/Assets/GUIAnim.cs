// Stand-in for the GUI Animator package: GUIAnim, the animator of one panel, and GUIAnimSystem, the
// scene's animation system. Nothing moves on screen here: MoveIn shows the panel and MoveOut hides
// it, each calling the animation callbacks the package calls, so subclasses such as GAui see them.
using UnityEngine;

public class GUIAnim : MonoBehaviour
{
    void Awake() { Anim_Awake(); }
    void Start() { Anim_Start(); }

    public void MoveIn(GUIAnimSystem.eGUIMove move)
    {
        gameObject.SetActive(true);
        Anim_In_Move(); Anim_In_MoveComplete();
        Anim_In_Rotate(); Anim_In_RotateComplete();
        Anim_In_Scale(); Anim_In_ScaleComplete();
        Anim_In_Fade(); Anim_In_FadeComplete();
        Anim_In_AllComplete();
        if (move == GUIAnimSystem.eGUIMove.SelfAndChildren)
            foreach (var child in GetComponentsInChildren<GUIAnim>(true))
                if (child != this) child.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }

    public void MoveOut(GUIAnimSystem.eGUIMove move)
    {
        if (move == GUIAnimSystem.eGUIMove.SelfAndChildren)
            foreach (var child in GetComponentsInChildren<GUIAnim>(true))
                if (child != this) child.MoveOut(GUIAnimSystem.eGUIMove.Self);
        Anim_Out_Move(); Anim_Out_MoveComplete();
        Anim_Out_Rotate(); Anim_Out_RotateComplete();
        Anim_Out_Scale(); Anim_Out_ScaleComplete();
        Anim_Out_Fade(); Anim_Out_FadeComplete();
        Anim_Out_AllComplete();
        gameObject.SetActive(false);
    }

    public virtual void Anim_Awake() { }
    public virtual void Anim_Start() { }
    public virtual void Anim_In_Move() { }
    public virtual void Anim_In_MoveComplete() { }
    public virtual void Anim_In_Rotate() { }
    public virtual void Anim_In_RotateComplete() { }
    public virtual void Anim_In_Scale() { }
    public virtual void Anim_In_ScaleComplete() { }
    public virtual void Anim_In_Fade() { }
    public virtual void Anim_In_FadeComplete() { }
    public virtual void Anim_In_AllComplete() { }
    public virtual void Anim_Out_Move() { }
    public virtual void Anim_Out_MoveComplete() { }
    public virtual void Anim_Out_Rotate() { }
    public virtual void Anim_Out_RotateComplete() { }
    public virtual void Anim_Out_Scale() { }
    public virtual void Anim_Out_ScaleComplete() { }
    public virtual void Anim_Out_Fade() { }
    public virtual void Anim_Out_FadeComplete() { }
    public virtual void Anim_Out_AllComplete() { }
    public virtual void Anim_Idle_RotationLoop(float delay) { }
    public virtual void Anim_Idle_StopRotationLoop() { }
    public virtual void Anim_Idle_ScaleLoop(float delay) { }
    public virtual void Anim_Idle_StopScaleLoop() { }
    public virtual void Anim_Idle_FadeLoop(float delay) { }
    public virtual void Anim_Idle_StopFadeLoop() { }
}

public class GUIAnimSystem : MonoBehaviour
{
    public enum eGUIMove { Self, SelfAndChildren }

    static GUIAnimSystem instance;
    public bool m_AutoAnimation = true;

    /// <summary>The scene's live animation system.</summary>
    public static GUIAnimSystem Instance
    {
        get
        {
            if (instance == null) instance = FindObjectOfType<GUIAnimSystem>();
            return instance;
        }
    }

    /// <summary>Whether the canvas takes presses. Nothing is pressed through a canvas here: the host
    /// calls the buttons' handlers, so there is nothing to switch.</summary>
    public void SetGraphicRaycasterEnable(Canvas canvas, bool enable) { }

    void Start() { GUIAnimSystemStart(); }
    void Update() { GUIAnimSystemUpdate(); }
    public virtual void GUIAnimSystemStart() { }
    public virtual void GUIAnimSystemUpdate() { }
}
