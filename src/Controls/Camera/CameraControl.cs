/*
 * Drives a camera rig that follows a target transform and can shake its child camera. A single
 * static instance is claimed in Awake; if none exists, the configured prefab is instantiated and
 * given the configured distance and delays. Each LateUpdate eases the rig to the target plus an
 * offset, turns it toward the target with iTween, then clamps its Euler angles to
 * CfgMaxLookAtRotation. Shakes run on the child camera and restore its initial local pose when
 * they finish.
 */
using ControlsLogic.Implementation;
using System;
using System.Collections;
using UnityEngine;

namespace ControlsLogic.Implementation.Controls.Camera
{
	public class CameraControl : MonoBehaviour, ICameraControl
	{
		/// <summary>
		/// Shared by all callers through Instance; cameraGameObject tracks the rig's object so that
		/// a destroyed rig can be detected.
		/// </summary>
		private static ICameraControl _instance;
		private static GameObject cameraGameObject;
		[SerializeField] protected Vector3 CfgMaxLookAtRotation;
		private UnityEngine.Camera _cameraComponent;
		private Vector3 _cameraComponentInitialPosition;
		private Quaternion _cameraComponentInitialRotation;
		private float _cameraFollowingTargetDelay;
		/// <summary>
		/// Both tables are built in Awake and reused every frame and for every shake; only their
		/// entries change.
		/// </summary>
		private Hashtable _ht_iTweenMoveUpdate;
		private Hashtable _ht_iTweenShake;
		private bool _lookAtVectorAdjusted;
		private Vector3 _tempLookAtVector;

		public Transform CameraCurrentFollowTarget { get; private set; }

		public Vector3 CameraFollowTargetDistance { get; set; }

		public float CameraFollowingTargetDelay
		{
			get
			{
				return this._cameraFollowingTargetDelay;
			}
			set
			{
				this._cameraFollowingTargetDelay = value;
				// Writes into the move table, so it needs Awake to have created that table first.
				// The new time applies from the next LateUpdate.
				this._ht_iTweenMoveUpdate["time"] = value;
			}
		}

		public float CameraLookAtTargetDelay { get; set; }

		internal static ICameraControl Instance
		{
			get
			{
				// Unity's overloaded bool check on cameraGameObject treats a destroyed object as
				// missing, so a fresh rig is made once the old one is gone.
				if (_instance == null || !cameraGameObject)
				{
					cameraGameObject = Instantiate(ControlsUseCase.Instance.CameraSetupPrefab) as GameObject;
					_instance = cameraGameObject.GetComponent<CameraControl>();
					if (_instance == null)
					{
						// Falls back to searching the copy's child objects when the root has no
						// CameraControl.
						_instance = cameraGameObject.GetComponentInChildren<CameraControl>();
					}
					if (_instance == null)
					{
						throw new Exception("There is no CameraComponent script attached to the CameraSetup prefab that was set in the config.");
					}
					_instance.CameraFollowTargetDistance = ControlsUseCase.Instance.Config.CfgCameraDistanceToPlayer;
					_instance.CameraFollowingTargetDelay = ControlsUseCase.Instance.Config.CfgCameraFollowDelay;
					_instance.CameraLookAtTargetDelay = ControlsUseCase.Instance.Config.CfgCameraLookAtDelay;
				}
				return _instance;
			}
		}

		/// <summary>
		/// Starts the iTween-Animation moving the camera along with the given followTarget
		/// </summary>
		/// <param name="target"></param>
		public void CameraFollowTarget(Transform target)
		{
			this.CameraCurrentFollowTarget = target;
		}

		/// <summary>
		/// Causes the camera to stop following a given target
		/// </summary>
		public void CameraStopFollow()
		{
			this.CameraCurrentFollowTarget = null;
		}

		public void ShakeCamera(Vector3 amount, float duration)
		{
			// Only a shake stronger than the running one replaces it. Amount is zero when idle, so
			// any nonzero shake starts then. For example, with (0.5,0,0) running, a request of
			// (0.3,0.3,0), magnitude about 0.42, is ignored.
			if (amount.magnitude > ((Vector3)this._ht_iTweenShake["amount"]).magnitude)
			{
				this.StartCoroutine(StartNewCameraShake(amount, duration));
			}
		}

		private void Awake()
		{
			// Awake claims the static instance and its object, so a rig placed in the scene is used
			// instead of instantiating the prefab.
			_instance = this;
			cameraGameObject = gameObject;
			this._cameraComponent = gameObject.GetComponentInChildren<UnityEngine.Camera>();
			this._cameraComponentInitialPosition = this._cameraComponent.transform.localPosition;
			this._cameraComponentInitialRotation = this._cameraComponent.transform.localRotation;

			// The shake runs in local space on the child camera and calls ShakeAnimationComplete
			// on this object when done; its time is filled in per shake.
			_ht_iTweenShake = iTween.Hash("amount", Vector3.zero, "time", null, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "ShakeAnimationComplete");
			_ht_iTweenMoveUpdate = iTween.Hash("position", null, "time", this.CameraFollowingTargetDelay);
		}

		private void LateUpdate()
		{
			// Without a target the rig stays where it is.
			if (this.CameraCurrentFollowTarget == null)
			{
				this.CameraCurrentFollowTarget = null;
				return;
			}
			this._ht_iTweenMoveUpdate["position"] = this.CameraCurrentFollowTarget.position + this.CameraFollowTargetDistance;
			iTween.MoveUpdate(gameObject, this._ht_iTweenMoveUpdate);
			iTween.LookUpdate(gameObject, CameraCurrentFollowTarget.position, this.CameraLookAtTargetDelay);

			// Locking cameras rotation
			_tempLookAtVector = transform.rotation.eulerAngles;
            _lookAtVectorAdjusted = false;

            // Euler angles are read in the range 0 to 360. Between the limit and 180 the angle is
            // set to the limit; between 180 and 360 minus the limit it is set to minus the limit.
            // With a limit of 30, x 45 becomes 30 and x 300 becomes -30, which is the same as 330.
            if (this.transform.rotation.eulerAngles.x > this.CfgMaxLookAtRotation.x && this.transform.eulerAngles.x < 180f)
			{
				_tempLookAtVector.x = this.CfgMaxLookAtRotation.x;
                _lookAtVectorAdjusted = true;
			}
			else if (transform.rotation.eulerAngles.x < 360f - this.CfgMaxLookAtRotation.x && transform.eulerAngles.x > 180f)
			{
				this._tempLookAtVector.x = -this.CfgMaxLookAtRotation.x;
                _lookAtVectorAdjusted = true;
            }
			if (this.transform.rotation.eulerAngles.y > this.CfgMaxLookAtRotation.y && this.transform.eulerAngles.y < 180f)
			{
				this._tempLookAtVector.y = this.CfgMaxLookAtRotation.y;
                _lookAtVectorAdjusted = true;
            }
			else if (transform.rotation.eulerAngles.y < 360f - this.CfgMaxLookAtRotation.y && transform.eulerAngles.y > 180f)
			{
				this._tempLookAtVector.y = -this.CfgMaxLookAtRotation.y;
                _lookAtVectorAdjusted = true;
            }
			if (this.transform.rotation.eulerAngles.z > this.CfgMaxLookAtRotation.z && this.transform.eulerAngles.z < 180f)
			{
				this._tempLookAtVector.z = this.CfgMaxLookAtRotation.z;
                _lookAtVectorAdjusted = true;
            }
			else if (transform.rotation.eulerAngles.z < 360f - this.CfgMaxLookAtRotation.z && transform.eulerAngles.z > 180f)
			{
				this._tempLookAtVector.z = -this.CfgMaxLookAtRotation.z;
                _lookAtVectorAdjusted = true;
            }

            // Rotation is written back only when some axis was clamped; otherwise iTween's look
            // result is left untouched.
            if (_lookAtVectorAdjusted)
            {
                this.transform.rotation = Quaternion.Euler(this._tempLookAtVector);
            }
        }

		private void ShakeAnimationComplete()
		{
			// Restores the child camera's pose so offsets left by the shake do not build up. It
			// also resets amount so the next shake of any strength is accepted.
			this._cameraComponent.transform.localPosition = this._cameraComponentInitialPosition;
			this._cameraComponent.transform.localRotation = this._cameraComponentInitialRotation;
			this._ht_iTweenShake["amount"] = Vector3.zero;
		}

		private IEnumerator StartNewCameraShake(Vector3 amount, float duration)
		{
			// Stops any running tween on the child camera, then waits 0.01 seconds before the new
			// shake starts.
			iTween.Stop(this._cameraComponent.gameObject);
			yield return new WaitForSeconds(0.01f);
			// Amount is stored before the shake starts, so later ShakeCamera calls compare against
			// it.
			this._ht_iTweenShake["amount"] = amount;
			this._ht_iTweenShake["time"] = duration;
			iTween.ShakePosition(this._cameraComponent.gameObject, this._ht_iTweenShake);
		}
	}
}
