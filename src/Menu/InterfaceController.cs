using UnityEngine;
using System;
using System.Collections;

namespace Menu
{
	/// <summary>
	/// Moves the interface system between rooms and the camera within it, and hands the mode back on
	/// arrival. Targets are positions within each object's parent.
	/// </summary>
	public class InterfaceController : MonoBehaviour
	{
		public Transform interface_system;
		public Transform camera_obj;
		public float move_speed;

		public void MoveInterfaceSystem(MenuMode _mode, Vector3 _target, Action<MenuMode> _done)
		{
			StartCoroutine(Move(interface_system, _mode, _target, _done));
		}

		public void MoveCamera(MenuMode _mode, Vector3 _target, Action<MenuMode> _done)
		{
			StartCoroutine(Move(camera_obj, _mode, _target, _done));
		}

		IEnumerator Move(Transform _moving, MenuMode _mode, Vector3 _target, Action<MenuMode> _done)
		{
			while (_moving.localPosition != _target)
			{
				_moving.localPosition = Vector3.MoveTowards(_moving.localPosition, _target, Time.deltaTime * move_speed);
				yield return new WaitForEndOfFrame();
			}
			_done(_mode);
		}
	}
}
