/*
 * Gives the mesh one of six assigned materials at random and, on each later call, switches it to
 * one of the other five, so the same material never comes up twice in a row. CurrentColor records
 * which material, 1 to 6, is on the renderer; 0 means none has been chosen yet. Unity calls
 * OnEnable before Start on the first activation, so the first enable picks twice: first from all
 * six, then from the five others. Each later re-enable picks once more.
 */
using UnityEngine;

public class OppCarColorManagerCS : MonoBehaviour {

	public Material Mat1;
	public Material Mat2;
	public Material Mat3;
	public Material Mat4;
	public Material Mat5;
	public Material Mat6;

	/// <summary>
	/// Index 1 to 6 of the material last applied. It starts at the int default of 0, so the first
	/// call draws from all six.
	/// </summary>
	private int CurrentColor;

	/// <summary>
	/// Runs after OnEnable on the first activation, so it replaces the material OnEnable just
	/// picked with a different one.
	/// </summary>
	void Start () {
	
		ChooseRandomColor ();

	}

	void Update () {
	
	}


	/// <summary>
	/// Runs on every activation, so a reused object gets a new material each time it is re-enabled.
	/// </summary>
	void OnEnable () {
	
		ChooseRandomColor ();
	}

	/// <summary>
	/// Works from CurrentColor. At 0 it rolls among all six materials. Otherwise it rolls among
	/// five and maps the rolls, in order, onto the materials other than the current one, so each of
	/// the others has an equal chance. The GameObject must carry a MeshRenderer.
	/// </summary>
	public void ChooseRandomColor () {
	
		if (CurrentColor == 0) {
		
			// Random.Range with integer bounds excludes the upper bound, so this yields 1 to 6.
			switch (Random.Range (1, 7)) {
			
			case 1:

				gameObject.GetComponent<MeshRenderer> ().material = Mat1;
				CurrentColor = 1;
			
				break;
			
			case 2:

				gameObject.GetComponent<MeshRenderer> ().material = Mat2;
				CurrentColor = 2;
			
				break;
			
			case 3:

				gameObject.GetComponent<MeshRenderer> ().material = Mat3;
				CurrentColor = 3;
			
				break;
			
			case 4:
			
				gameObject.GetComponent<MeshRenderer> ().material = Mat4;
				CurrentColor = 4;
				
				break;
			
			case 5:
			
				gameObject.GetComponent<MeshRenderer> ().material = Mat5;
				CurrentColor = 5;
				
				break;
			
			case 6:
			
				gameObject.GetComponent<MeshRenderer> ().material = Mat6;
				CurrentColor = 6;
				
				break;


			}
		
		} else if (CurrentColor == 1) {

			// Yields 1 to 5. With Mat1 current, roll 1 maps to Mat2 and roll 5 maps to Mat6.
			switch (Random.Range (1, 6)) {
				
			case 1:

				gameObject.GetComponent<MeshRenderer> ().material = Mat2;
				CurrentColor = 2;
				
				break;
				
			case 2:

				gameObject.GetComponent<MeshRenderer> ().material = Mat3;
				CurrentColor = 3;
					
				break;
				
			case 3:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat4;
				CurrentColor = 4;
					
				break;
				
			case 4:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat5;
				CurrentColor = 5;
				
				break;
				
			case 5:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat6;
				CurrentColor = 6;

				break;
				
				
			}
		
		} else if (CurrentColor == 2) {
			                              
			switch (Random.Range (1, 6)) {
				
			case 1:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat1;
				CurrentColor = 1;
				
				break;
				
			case 2:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat3;
				CurrentColor = 3;
				
				break;
				
			case 3:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat4;
				CurrentColor = 4;
				
				break;
				
			case 4:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat5;
				CurrentColor = 5;
				
				break;
				
			case 5:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat6;
				CurrentColor = 6;
				
				break;
				
				
			}
		
		} else if (CurrentColor == 3) {
			                              
			// Rolls below 3 pick Mat1 or Mat2 directly. Rolls of 3 or more shift up by one to skip
			// Mat3, so roll 3 gives Mat4 and roll 5 gives Mat6.
			switch (Random.Range (1, 6)) {
				
			case 1:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat1;
				CurrentColor = 1;
				
				break;
				
			case 2:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat2;
				CurrentColor = 2;
				
				break;
				
			case 3:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat4;
				CurrentColor = 4;
				
				break;
				
			case 4:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat5;
				CurrentColor = 5;
				
				break;
				
			case 5:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat6;
				CurrentColor = 6;
				
				break;
				
				
			}
		
		} else if (CurrentColor == 4) {
			                              
			switch (Random.Range (1, 6)) {
				
			case 1:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat1;
				CurrentColor = 1;
				
				break;
				
			case 2:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat2;
				CurrentColor = 2;
				
				break;
				
			case 3:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat3;
				CurrentColor = 3;
				
				break;
				
			case 4:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat5;
				CurrentColor = 5;
				
				break;
				
			case 5:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat6;
				CurrentColor = 6;
				
				break;
				
				
			}
		
		} else if (CurrentColor == 5) {
			                              
			switch (Random.Range (1, 6)) {
				
			case 1:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat1;
				CurrentColor = 1;
				
				break;
				
			case 2:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat2;
				CurrentColor = 2;
				
				break;
				
			case 3:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat3;
				CurrentColor = 3;
				
				break;
				
			case 4:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat4;
				CurrentColor = 4;
				
				break;
				
			case 5:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat6;
				CurrentColor = 6;
				
				break;
				
				
			}
		
		} else if (CurrentColor == 6) {

			// With Mat6 current, roll n maps straight to Matn, covering Mat1 to Mat5.
			switch (Random.Range (1, 6)) {
				
			case 1:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat1;
				CurrentColor = 1;
				
				break;
				
			case 2:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat2;
				CurrentColor = 2;
				
				break;
				
			case 3:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat3;
				CurrentColor = 3;
				
				break;
				
			case 4:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat4;
				CurrentColor = 4;
				
				break;
				
			case 5:
				
				gameObject.GetComponent<MeshRenderer> ().material = Mat5;
				CurrentColor = 5;
				
				break;

				
			}
		
		}


	}

}
