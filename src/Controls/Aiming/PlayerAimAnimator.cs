using ControlsLogic.Implementation;
using UnityEngine;

namespace ControlsLogic.Implementation.Controls.Aiming
{
	public class PlayerAimAnimator : MonoBehaviour
	{
		[SerializeField] protected float SmoothTime;
		private Vector3 _helpAimedPosition;
		private Vector3 _helpLocalRotation;
		private Vector3 _helpVector;

		private void LateUpdate()
		{
			// Calculate vector in which the player aims at
			_helpAimedPosition = ControlsUseCase.Instance.PlayerAimPosition;
			// Flattening to the character's depth keeps the look vector in the XY plane, so only
			// side-to-side and up-down aim affect the rotation.
			_helpAimedPosition.z = transform.position.z;
			// Calculate vector from player (who instantiates this script) to other object
			_helpVector = transform.position - _helpAimedPosition;
			// Rotate player in respect to aiming point via iTween
			iTween.RotateUpdate(gameObject, Quaternion.LookRotation(_helpVector).eulerAngles, this.SmoothTime);

			// Fix y-Axis rotation for animations
			_helpLocalRotation = transform.localRotation.eulerAngles;
			// Zeroing local yaw after the tween keeps animations from turning the body out of the
			// 2.5D plane.
			_helpLocalRotation.y = 0;
			transform.localRotation = Quaternion.Euler(_helpLocalRotation);
		}
	}
}
