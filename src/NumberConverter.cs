/*
 * Shows an integer as a row of digit sprites on the UI Image or SpriteRenderer children of a
 * container. Children are ordered by their names parsed as integers, and every slot is first set
 * to the empty sprite. The digits are then written into the layout computed by
 * ConvertNumberToImage, which can pad with blanks in front for left or centred alignment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public static class NumberConverter
{
	/// <summary>
	/// Sets every numbered child to the empty sprite, clearing the display.
	/// </summary>
	public static void UpdateNumberEmptey(Transform _number_images_container_object, Sprite _empty_img)
	{
		Image[] _game_images = GetNumberImagesUI(_number_images_container_object);
		for (int i = 0; i < _game_images.Length; i++)
		{
			_game_images[i].sprite = _empty_img;
		}
	}

	public static void UpdateNumberUI(Transform _number_images_container_object, int _number, int _accuracy_rate,
		sbyte _start_point_index, Sprite[] _numbers, Sprite _empty_img)
	{
		Image[] _go_images = NumberConverter.GetNumberImagesUI(_number_images_container_object);

		int[] _go_images_indexes = NumberConverter.ConvertNumberToImage(_number, _accuracy_rate, _start_point_index);
		for (int i = 0; i < _go_images.Length; i++)
		{
			_go_images[i].sprite = _empty_img;
		}
		// Entries of -1 are padding and keep the empty sprite, as do child slots past the
		// converted length. The container needs at least as many children as the converted length.
		for (int i = 0; i < _go_images_indexes.Length; i++)
		{
			if (_go_images_indexes[i] >= 0)
			{
				_go_images[i].sprite = _numbers[_go_images_indexes[i]];
			}
		}
	}

	public static void UpdateNumber3D(Transform _number_images_container_object, int _number, int _accuracy_rate,
		sbyte _start_point_index, Sprite[] _numbers, Sprite _empty_img)
	{
		SpriteRenderer[] _go_images = NumberConverter.GetNumberImages3D(_number_images_container_object);

		int[] _go_images_indexes = NumberConverter.ConvertNumberToImage(_number, _accuracy_rate, _start_point_index);
		for (int i = 0; i < _go_images.Length; i++)
		{
			_go_images[i].sprite = _empty_img;
		}
		for (int i = 0; i < _go_images_indexes.Length; i++)
		{
			if (_go_images_indexes[i] >= 0)
			{
				_go_images[i].sprite = _numbers[_go_images_indexes[i]];
			}
		}
	}

	/// <summary>
	/// Every child Image name must parse as an integer or int.Parse throws, including the
	/// container's own Image if it has one. The bubble sort orders them numerically, so names 1, 2
	/// and 10 stay in that order rather than text order.
	/// </summary>
	private static Image[] GetNumberImagesUI(Transform _number_image_container)
	{
		//Получаем компонент Image из дочерних объектов
		Image[] _array = _number_image_container.GetComponentsInChildren<Image>();
		//Сортировка массива методом пузырька
		for (int _inner_steps = 1; _inner_steps < _array.Length; _inner_steps++)
		{
			for (int i = 0; i < _array.Length - _inner_steps; i++)
			{
				if (int.Parse(_array[i].name) > int.Parse(_array[i + 1].name))
				{
					Image temp = _array[i];
					_array[i] = _array[i + 1];
					_array[i + 1] = temp;
				}
			}
		}
		return _array;
	}

	private static SpriteRenderer[] GetNumberImages3D(Transform _number_image_container)
	{
		//Получаем компонент SpriteRenderer из дочерних объектов
		SpriteRenderer[] _array = _number_image_container.GetComponentsInChildren<SpriteRenderer>();
		//Сортировка массива методом пузырька
		for (int _inner_steps = 1; _inner_steps < _array.Length; _inner_steps++)
		{
			for (int i = 0; i < _array.Length - _inner_steps; i++)
			{
				if (int.Parse(_array[i].name) > int.Parse(_array[i + 1].name))
				{
					SpriteRenderer temp = _array[i];
					_array[i] = _array[i + 1];
					_array[i + 1] = temp;
				}
			}
		}
		return _array;
	}

	/// <summary>
	/// Splits _number into decimal digits, most significant first, with -1 for blank slots in
	/// front. Example: for 42 with _accuracy_rate 5, mode -1 gives [4,2], mode 1 gives
	/// [-1,-1,-1,4,2], and centred gives (5+2)/2+1 = 4 slots, [-1,-1,4,2].
	/// </summary>
	private static int[] ConvertNumberToImage(int _number, int _accuracy_rate, sbyte _start_point_index)
	{
		//Convert number to indexes
		//作成と同時に逆順に
		Stack<int> _numbers = new Stack<int>();

		// The do-while makes 0 produce the single digit 0.
		do
		{
			int _digit = _number%10;
			_numbers.Push(_digit);
			_number = (_number - _digit)/10;
		} while (_number > 0);

		//General definition of target array length
		int _converted_number_length = _numbers.Count;
		// When _accuracy_rate is not above the digit count, the length stays the digit count, so
		// no digits are dropped.
		if (_accuracy_rate > _numbers.Count)
		{
			//a new target array length according to the number of digits of the real number and the required number of digits
			switch (_start_point_index)
			{
				//By right_indexステータス、目標配列の長さは品数に相当する。
				case -1:
					_converted_number_length = _numbers.Count;
					break;
				//в LeftStatusСтатус Цель длина массив будет равен требуемый цифр 
				case 1:
					_converted_number_length = _accuracy_rate;
					break;
				//В состоянии подгонки(центр) длина массив будет равна 
				default:
					int _left_over = (_accuracy_rate + _numbers.Count)%2;
					_converted_number_length = _left_over >= 0.5f
						? (_accuracy_rate + _numbers.Count)/2 + 1
						: (_accuracy_rate + _numbers.Count)/2;
					break;
			}
		}

		int[] _num_array = new int[_converted_number_length];
		//Empty All Changing value(index) into Sprite(Img).
		for (int i = 0; i < _num_array.Length; i++)
		{
			_num_array[i] = -1;
		}
		_numbers.CopyTo(_num_array, _converted_number_length - _numbers.Count);

		return _num_array;
	}
}
