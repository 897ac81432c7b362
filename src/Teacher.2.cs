/*
 * Teacher component holding the models, renderers, state timers and classroom index, with a setter
 * for its TeacherAi and a getter for the floor.
 */
using DG.Tweening;
using UnityEngine;

public class Teacher : MonoBehaviour
{
	private Animator Animator;

	public GameObject teacher;

	public GameObject teacher1;

	private Mesh oldmesh;

	private SkinnedMeshRenderer currRender;

	private SkinnedMeshRenderer currRender2;

	private Material[] oldmaterials;

	private Material oldmaterial;

	private int state;

	private int success = 3;

	private int oldSate;

	private float successTime;

	private float failTime;

	private float timer;

	private string classRoomName;

	private int Floor;

	public int ClassRoom;

	public Transform StandPost;

	private bool is_special;

	private int CurrLevel;

	private TeacherAi teacherAi;

	public void SetTeacherAI(TeacherAi teacherAi)
	{
		this.teacherAi = teacherAi;
	}

	public int GetFloor()
	{
		return Floor;
	}
}
