/*
 * Uses the same no-repeat random pick from six materials as the MeshRenderer variant, but replaces
 * only material slot 6 of a multi-material Renderer. Start, Update and OnEnable are empty, so
 * nothing changes until other code calls ChooseRandomColor. Each call reads the renderer's
 * material array into org, overwrites element 6, and assigns the array back.
 */
using UnityEngine;

public class OppQuadBikeColorManagerCS2 : MonoBehaviour
{
public Material Mat1;
public Material Mat2;
public Material Mat3;
public Material Mat4;
public Material Mat5;
public Material Mat6;
private int CurrentColor;
/// <summary>
/// Refilled from the renderer at the start of every ChooseRandomColor call and written back at its
/// end.
/// </summary>
public Material[] org;

void Start ()
{
}
void Update ()
{
}

void OnEnable()
{
}

public void ChooseRandomColor(){

// Renderer.materials returns a copy of the array, so edits to org reach the renderer only when the
// array is assigned back at the end. The renderer needs at least seven material slots, or indexing
// element 6 throws.
org = gameObject.GetComponent<Renderer> ().materials;

if (CurrentColor == 0){
switch (Random.Range(1,7))
	{
	case 1:
	org[6] = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	org[6] = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	org[6] = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	org[6] = Mat4;
	CurrentColor = 4;
	break;
	case 5:
	org[6] = Mat5;
	CurrentColor = 5;
	break;
	case 6:
	org[6] = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 1){
// Range(1,6) yields 1 to 5, mapped to the five materials other than the current one.
switch (Random.Range(1,6))
	{
	case 1:
	org[6] = Mat2;
	CurrentColor = 2;
	break;
	case 2:
	org[6] = Mat3;
	CurrentColor = 3;
	break;
	case 3:
	org[6] = Mat4;
	CurrentColor = 4;
	break;
	case 4:
	org[6] = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	org[6] = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 2){
switch (Random.Range(1,6))
	{
	case 1:
	org[6] = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	org[6] = Mat3;
	CurrentColor = 3;
	break;
	case 3:
	org[6] = Mat4;
	CurrentColor = 4;
	break;
	case 4:
	org[6] = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	org[6] = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 3){
switch (Random.Range(1,6))
	{
	case 1:
	org[6] = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	org[6] = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	org[6] = Mat4;
	CurrentColor = 4;
	break;
	case 4:
	org[6] = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	org[6] = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 4){
switch (Random.Range(1,6))
	{
	case 1:
	org[6] = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	org[6] = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	org[6] = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	org[6] = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	org[6] = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 5){
switch (Random.Range(1,6))
	{
	case 1:
	org[6] = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	org[6] = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	org[6] = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	org[6] = Mat4;
	CurrentColor = 4;
	break;
	case 5:
	org[6] = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 6){
switch (Random.Range(1,6))
	{
	case 1:
	org[6] = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	org[6] = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	org[6] = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	org[6] = Mat4;
	CurrentColor = 4;
	break;
	case 5:
	org[6] = Mat5;
	CurrentColor = 5;
	break;
	}
}
// Assigning the whole array is the step that makes the new slot-6 material visible.
gameObject.GetComponent<Renderer> ().materials = org;
}

}
