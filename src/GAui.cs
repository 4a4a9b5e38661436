/*
 * Subclasses GUIAnim and keeps its move, rotate, scale, fade and idle-loop animations by passing
 * each call straight to the base method. Its start hook, its Update method and every completion
 * callback have empty bodies. Because those empty overrides do not call base, any logic the base
 * class puts in them does not run for this component. To react when an in or out step finishes,
 * add code to the matching Complete method.
 */
using UnityEngine;
using UnityEngine.UI;

public class GAui : GUIAnim
{
    public override void Anim_Awake()
    {
        // Setup is left to the base class; code added below this call runs after the base setup.
        base.Anim_Awake();
    }
    public override void Anim_Start()
    {
    }
    void Update()
    {
    }

    /////////////////////////////////////////////
    ////////       IN动画     /////////
    /////////////////////////////////////////////
    #region IN动画 移入动画集
    public override void Anim_In_Move()
    {      
        base.Anim_In_Move();
    }
    /// <summary>
    /// This callback is empty, as are the other In completion hooks, including Anim_In_AllComplete.
    /// </summary>
    public override void Anim_In_MoveComplete()
    {
    }

    public override void Anim_In_Rotate()
    {      
        base.Anim_In_Rotate();
    }
    public override void Anim_In_RotateComplete()
    {
    }

    public override void Anim_In_Scale()
    {
        base.Anim_In_Scale();
    }
    public override void Anim_In_ScaleComplete()
    {
    }

    public override void Anim_In_Fade()
    {
        base.Anim_In_Fade();        
    }
    public override void Anim_In_FadeComplete()
    {
    }

    /// <summary>
    /// 全局动画效果出现之后的回调
    /// </summary>
    public override void Anim_In_AllComplete()
    {

    }
    #endregion



    /////////////////////////////////////////////
	////////     OUT关闭动画    /////////
	/////////////////////////////////////////////
	#region OUT动画 移除动画集
	public override void Anim_Out_Move()
    {      
        base.Anim_Out_Move();
    }
    /// <summary>
    /// The Out completion hooks, including Anim_Out_AllComplete, are empty, so finishing an out
    /// step triggers nothing here.
    /// </summary>
    public override void Anim_Out_MoveComplete()
    {
    }

    public override void Anim_Out_Rotate()
    {   
        base.Anim_Out_Rotate();
    }
    public override void Anim_Out_RotateComplete()
    {
    }

    public override void Anim_Out_Scale()
    {      
        base.Anim_Out_Scale();
    }
    public override void Anim_Out_ScaleComplete()
    {
    }

    public override void Anim_Out_Fade()
    {      
        base.Anim_Out_Fade();
    }
    public override void Anim_Out_FadeComplete()
    {
    }

    /// <summary>
    /// 全局动画效果消失之后的回调
    /// </summary>
    public override void Anim_Out_AllComplete()
    {

    }
    #endregion



    /////////////////////////////////////////////
	////////     Idle动画集     /////////
	/////////////////////////////////////////////
	#region Idle动画 持续动画集
    public override void Anim_Idle_RotationLoop(float delay)
    {
        // The delay is passed on unchanged, and each Stop method below also forwards to base.
        base.Anim_Idle_RotationLoop(delay);    
    }
    public override void Anim_Idle_StopRotationLoop()
    {
        base.Anim_Idle_StopRotationLoop();
    }
    public override void Anim_Idle_ScaleLoop(float delay)
    {
        base.Anim_Idle_ScaleLoop(delay);
    }
    public override void Anim_Idle_StopScaleLoop()
    {      
        base.Anim_Idle_StopScaleLoop();
    }
    public override void Anim_Idle_FadeLoop(float delay)
    {       
        base.Anim_Idle_FadeLoop(delay);
    }
    public override void Anim_Idle_StopFadeLoop()
    {      
        base.Anim_Idle_StopFadeLoop();
    }
	#endregion
}
