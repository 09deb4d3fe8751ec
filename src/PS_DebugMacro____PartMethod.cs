/*
 * Debug console drawn with IMGUI: a centered button opens a text field, and Confirm runs the typed
 * line as a macro. The first space-separated word, prefixed with PSDC_, names a PS_dMacroComment
 * subclass in this assembly, which is created fresh and given the whole line. The open state and
 * typed text are static, so all instances share them.
 */
using UnityEngine;
using System;

/// <summary>
/// Debug system.
/// </summary>
[PS_Maker_of_PartMethod("Debug", null, "PS_DebugMacro____PartMethod____E", "Refresh", true)]
public class PS_DebugMacro____PartMethod : PS_PartMethod_Run {
	public const string AllScriptPath = "+1.Scripts";
	public TextAsset[] Commands;
	private static string Comment = string.Empty;
	private enum CommandIndex{
		Command,
		Option,
	}
	
	private static bool isOpen_Input = false;
	
	public override void AllCreated() {
	}
	
	public override void once_Update() {
	}
	
	public override void once_LateUpdate() {
	}
	
	public override void once_OnGUI() {
		call_InputButton();
		Input_Text();
	}
	
	private void call_InputButton(){
		if(isOpen_Input)
			return;
		
		float btnWidth = 200f;
		float btnHeight = 60f;
		if(GUI.Button(new Rect((Screen.width - btnWidth) / 2f, (Screen.height - btnHeight) / 2f, btnWidth, btnHeight), "Call Input")){
			isOpen_Input = true;
		}
	}
	
	private void Input_Text(){
		if(!isOpen_Input) return;
		
		float btnWidth = 100f;
		float btnHeight = 60f;
		
		float textWidth = Screen.width - 100f - btnWidth;
		float textHeight = 60f;
		
		float textX = (Screen.width - textWidth - btnWidth)/2f;
		float textY = (Screen.height - textHeight)/2f;
		
		float btnX = textX + textWidth;
		float btnY = (Screen.height - textHeight)/2f;
		
		Comment = GUI.TextField(new Rect(textX, textY, textWidth, textHeight), Comment);
		
		if(GUI.Button(new Rect(btnX, btnY, btnWidth, btnHeight), "Confirm")){
			isOpen_Input = false;
			
			Execute();
			
			Comment = string.Empty;
		}
	}
	
	private void Execute(){
		string[] split = Comment.Split(new string[]{" "}, StringSplitOptions.None);
		// E.g. "Help foo" resolves to PSDC_Help; an empty line looks up the bare prefix and is
		// reported as missing.
		string typeName = PS_dMacroComment.perfix + split[(int)CommandIndex.Command];
		Type type = this.GetType().Assembly.GetType(typeName);
		
		if(type == null){
			Debug.Log(string.Format("‘{0}’ 명령어가 존재하지 않습니다.", typeName));
			return;
		}
		// Needs a public parameterless constructor; a found type that is not a PS_dMacroComment
		// fails the cast.
		var macro = (PS_dMacroComment) Activator.CreateInstance(type);
		macro.run(Comment);
	}
}
