/*
 * Subclasses GUIAnimSystem with empty start and update overrides, so neither base body runs.
 */
using UnityEngine;

public class GSui : GUIAnimSystem
{
    
	//////////////初始化设置
	public override void GUIAnimSystemStart()
	{
		
	}
    public override void GUIAnimSystemUpdate()
    {
    }
}
