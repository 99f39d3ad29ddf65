/*
 * Static debugging helpers built on Unity's Debug class. They format messages and send them to
 * Debug.Log, LogWarning or LogError, adding the full hierarchy path of an optional context
 * GameObject. They also build recursive text dumps of objects and collections, look up components
 * by path and log when they are missing, and report null references while optionally switching a
 * component off. Every public Log call goes through Log_work, which wires the handler delegates
 * through Init on first use and then formats the text with GetStringFormat. Null checks use
 * SystemObjectIsNull_workaround, so destroyed Unity objects count as null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class DT {
	/// <summary>
	/// Stays false until Log_work calls Init, and until then all six handler delegates are null.
	/// </summary>
	private static bool isInitiated;

	/// <summary>
	/// When false, the Log methods, GetStringFormat and Vd return without producing output.
	/// </summary>
	private static bool showMessages = true;

	/// <summary>
	/// Each severity has one delegate that takes only a message and one (below) that also takes a
	/// GameObject, which Unity uses to link the console entry to that object.
	/// </summary>
	private static LoggingNocontextHandler loggingNocontextHandler_Normal;
	private static LoggingNocontextHandler loggingNocontextHandler_Warning;
	private static LoggingNocontextHandler loggingNocontextHandler_Error;

	private static LoggingContextHandler loggingContextHandler_Normal;
	private static LoggingContextHandler loggingContextHandler_Warning;
	private static LoggingContextHandler loggingContextHandler_Error;

	private delegate void LoggingContextHandler(object msg, GameObject context);

	private delegate void LoggingNocontextHandler(object msg);

	/// <summary>
	/// Walks up the parent chain, putting each name in front with "/". For example, "Wheel" under
	/// "Car" under "Root" gives "Root/Car/Wheel".
	/// </summary>
	public static string GetFullTransformName(Transform tr) {
		if (tr == null) {
			return "(null)";
		}

		string fullName = tr.name;
		for (Transform parent = tr.parent; parent != null; parent = parent.parent) {
			fullName = parent.name + "/" + fullName;
		}

		return fullName;
	}

	/// <summary>
	/// DEBUG ONLY!!! Return string in form "propName=propValue" for given object and property path (name)
	/// </summary>
	public static string GetPropertyValue(object obj, string propName) {
		// Looks up a public instance property by reflection. "Count" on a three-item List gives
		// "Count=3", and a missing property gives an empty string.
		string result = string.Empty;
		PropertyInfo propInfo = obj.GetType().GetProperty(propName);
		if (propInfo != null) {
			result = propName + "=" + propInfo.GetValue(obj, null);
		}

		return result;
	}

	/// <summary>
	/// except null values!
	/// http://stackoverflow.com/questions/2713913/find-variable-name-at-runtime-in-c-sharp
	/// </summary>
	public static string GetVariableName<T>(Expression<Func<T>> expr) {
		// The cast succeeds only when the lambda body is a member access. For example, () => speed
		// gives "speed", while () => speed + 1 throws InvalidCastException.
		var body = (MemberExpression)expr.Body;

		return body.Member.Name;
	}

	#region Directly calling of Debug.Log/LogWarning/LogError methods

	/// <summary>
	/// Each Log, LogWarning and LogError overload checks showMessages and forwards its severity to
	/// Log_work. These context overloads also attach the GameObject and its path.
	/// </summary>
	public static void Log(GameObject context, string formatedString, params object[] msgs) {
		if (showMessages) {
			Log_work(LogType.Log, context, formatedString, msgs);
		}
	}

	public static void LogWarning(GameObject context, string formatedString, params object[] msgs) {
		if (showMessages) {
			Log_work(LogType.Warning, context, formatedString, msgs);
		}
	}

	public static void LogError(GameObject context, string formatedString, params object[] msgs) {
		if (showMessages) {
			Log_work(LogType.Error, context, formatedString, msgs);
		}
	}

	/// <summary>
	/// Passes a null context so Log_work picks the message-only delegate.
	/// </summary>
	public static void Log(string formatedString, params object[] msgs) {
		if (showMessages) {
			Log_work(LogType.Log, null, formatedString, msgs);
		}
	}

	public static void LogWarning(string formatedString, params object[] msgs) {
		if (showMessages) {
			Log_work(LogType.Warning, null, formatedString, msgs);
		}
	}

	public static void LogError(string formatedString, params object[] msgs) {
		if (showMessages) {
			Log_work(LogType.Error, null, formatedString, msgs);
		}
	}

	#endregion

	/// <summary>
	/// Subscribes Unity's Debug methods to the six delegates. Running it a second time would
	/// subscribe them again and print every message twice, which is why isInitiated guards it.
	/// </summary>
	private static void Init() {
		loggingNocontextHandler_Normal += Debug.Log;
		loggingContextHandler_Normal += Debug.Log;

		loggingNocontextHandler_Warning += Debug.LogWarning;
		loggingContextHandler_Warning += Debug.LogWarning;

		loggingNocontextHandler_Error += Debug.LogError;
		loggingContextHandler_Error += Debug.LogError;

		isInitiated = true;
	}

	private static void Log_work(LogType messageType, GameObject context, string formatedString, params object[] msgs) {
		if (!showMessages) {
			return;
		}

		// Lazy setup, because invoking a delegate before Init would throw on null.
		if (!isInitiated) {
			Init();
		}

		LoggingContextHandler logging_context_handler;
		LoggingNocontextHandler logging_nocontext_handler;

		// Any LogType other than Warning or Error, such as Assert or Exception, goes to the normal
		// handlers.
		switch (messageType) {
			case LogType.Warning:
				logging_nocontext_handler = loggingNocontextHandler_Warning;
				logging_context_handler = loggingContextHandler_Warning;
				break;

			case LogType.Error:
				logging_nocontext_handler = loggingNocontextHandler_Error;
				logging_context_handler = loggingContextHandler_Error;
				break;

			default:
				logging_nocontext_handler = loggingNocontextHandler_Normal;
				logging_context_handler = loggingContextHandler_Normal;
				break;
		}

		// With a context, the text gets a second line such as "@ 'Root/Car'", and the GameObject
		// is passed on so the console entry selects it.
		if (context != null) {
			logging_context_handler(GetStringFormat(formatedString, msgs) + "\n" + "@ '" + GetFullTransformName(context.transform) + "'", context);
		} else {
			logging_nocontext_handler(GetStringFormat(formatedString, msgs));
		}
	}

	/// <summary>
	/// Calls string.Format with 0 to 10 arguments written out one by one. With zero arguments the
	/// text is returned unformatted, so braces stay literal. More than 10 arguments logs an error
	/// and returns an empty string.
	/// </summary>
	private static string GetStringFormat(string s, object[] msgs) {
		if (!showMessages) {
			return string.Empty;
		}

		string result;

		try {
			switch (msgs.Length) {
				case 0:
					result = s;
					break;

				case 1:
					result = string.Format(s, msgs[0]);
					break;

				case 2:
					result = string.Format(s, msgs[0], msgs[1]);
					break;

				case 3:
					result = string.Format(s, msgs[0], msgs[1], msgs[2]);
					break;

				case 4:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3]);
					break;

				case 5:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3], msgs[4]);
					break;

				case 6:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3], msgs[4], msgs[5]);
					break;

				case 7:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3], msgs[4], msgs[5], msgs[6]);
					break;

				case 8:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3], msgs[4], msgs[5], msgs[6], msgs[7]);
					break;

				case 9:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3], msgs[4], msgs[5], msgs[6], msgs[7], msgs[8]);
					break;

				case 10:
					result = string.Format(s, msgs[0], msgs[1], msgs[2], msgs[3], msgs[4], msgs[5], msgs[6], msgs[7], msgs[8], msgs[9]);
					break;

				default:
					Debug.LogError(string.Format("Unsupported number of params: {0}", msgs.Length));
					result = string.Empty;
					break;
			}
		}
		catch (Exception ex) {
			// A mismatched format, such as "{1}" with the single argument 5, makes string.Format
			// throw. The result then becomes "(wrong formatted message): '{1}' & arg[0]='5'", and
			// the exception message is logged as a separate error.
			result = "(wrong formatted message): '" + s + "' & ";
			if (msgs.Length == 0) {
				result += "(no args)";
			}
			else {
				for (int i = 0; i < msgs.Length; i++) {
					result += string.Format("arg[{0}]='{1}'", i, msgs[i]);
				}
			}

			Debug.LogError(ex.Message);
		}

		return result;
	}

	/// <summary>
	/// Full recursive output - only for Debug!!!
	/// </summary>
	public static string Vd(string title, object obj, string preSpaces = "") {
		if (!showMessages) {
			return string.Empty;
		}

		if (SystemObjectIsNull_workaround(obj)) {
			return preSpaces + title + " (null)" + "\n";
		}

		string lines = preSpaces + "[" + obj.GetType() + "] ";

		GameObject gameObj = obj as GameObject;
		if (gameObj != null && !gameObj.CompareTag("Untagged")) {
			lines = "*" + gameObj.tag + "* ";
		}

		lines += title;
		string result = string.Format("{0}='{1}'", lines, obj);

		// if it is collection
		if (obj is System.Collections.IEnumerable && obj.GetType() != typeof(string)) {
			result += " " + GetPropertyValue(obj, "Count");
			result += " " + GetPropertyValue(obj, "Length");

			result += "\n";

			// for-each by all sub-items
			foreach (var item in obj as System.Collections.IEnumerable) {
				result += Vd(string.Empty, item, preSpaces + "  ");
			}
		}
		else {
			result += "\n";
		}

		return result;
	}

	#region FindObject/Component

	/// <summary>
	/// Finds the object with GameObject.Find, which returns only active objects, and then calls
	/// GetComponent&lt;T&gt;. Returns null if either the object or the component is missing, and
	/// logs the error unless silentMode is set.
	/// </summary>
	public static T FindComponent<T>(GameObject context, string objectPathAndName, bool silentMode = false)
		where T : Component {
		GameObject foundObject = GameObject.Find(objectPathAndName);
		if (foundObject == null) // The object does not exist
		{
			if (!silentMode) {
				string err_string = "Not found object '{0}' (parent for component <{1}>)";
				if (context == null) {
					LogError(err_string, objectPathAndName, typeof(T));
				}
				else {
					LogError(context, err_string, objectPathAndName, typeof(T));
				}
			}

			return null;
		}

		T result = foundObject.GetComponent<T>();

		if (!silentMode && result == null) {
			string err_string = "Not found component <{1}> in object '{0}'";
			if (context == null) {
				LogError(err_string, objectPathAndName, typeof(T));
			}
			else {
				LogError(context, err_string, objectPathAndName, typeof(T));
			}
		}

		return result;
	}

	/// <summary>
	/// Same lookup, but errors are logged without a context object.
	/// </summary>
	public static T FindComponent<T>(string objectPathAndName, bool silentMode = false) where T : Component {
		return FindComponent<T>(null, objectPathAndName, silentMode);
	}

	/// <summary>
	/// Searches relative to parentObject with Transform.Find, and an empty path means parentObject
	/// itself. A null parent is logged even in silentMode.
	/// </summary>
	public static T FindComponentInObject<T>(GameObject context, Transform parentObject, string objectPathAndName, bool silentMode = false) where T : Component {
		if (parentObject == null) {
			string err_string = "Parent object is null (finding <{0}> component by path/name '{1}')";
			if (context == null) {
				LogError(err_string, typeof(T), objectPathAndName);
			}
			else {
				LogError(context, err_string, typeof(T), objectPathAndName);
			}

			return null;
		}

		Transform child_tr = objectPathAndName == string.Empty ? parentObject : parentObject.Find(objectPathAndName);
		if (child_tr == null) { // The object does not exist
			if (!silentMode) {
				string err_string = "Not found object (parent for component <{2}>) '{0}/{1}'";
				if (context == null) {
					LogError(err_string, GetFullTransformName(parentObject), objectPathAndName, typeof(T));
				}
				else {
					LogError(context, err_string, GetFullTransformName(parentObject), objectPathAndName, typeof(T));
				}
			}

			return null;
		}

		T result = child_tr.GetComponent<T>();

		if (!silentMode && result == null) {
			string err_string = "Not found component <{2}> in object '{0}/{1}'";
			if (context == null) {
				LogError(err_string, GetFullTransformName(parentObject), objectPathAndName, typeof(T));
			}
			else {
				LogError(context, err_string, GetFullTransformName(parentObject), objectPathAndName, typeof(T));
			}
		}

		return result;
	}

	/// <summary>
	/// Same relative lookup, but errors are logged without a context object.
	/// </summary>
	public static T FindComponentInObject<T>(Transform parentObject, string objectPathAndName, bool silentMode = false) where T : Component {
		return FindComponentInObject<T>(null, parentObject, objectPathAndName, silentMode);
	}

	#endregion

	#region ObjectIsNull

	/// <summary>
	/// Returns true and logs an error when testingObject is null or a destroyed Unity object. The
	/// checker component names who is reporting, and if componentToDisable is given it is switched
	/// off.
	/// </summary>
	public static bool ObjectIsNull(
			MonoBehaviour checker,
			object testingObject,
			string testingObjectType, string testingObjectName,
			MonoBehaviour componentToDisable = null) {
		if (SystemObjectIsNull_workaround(testingObject)) {
			ObjectIsNull_work(checker, testingObjectType, testingObjectName, componentToDisable);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Variant for static code, where the checker string stands in for the type name and the object
	/// name reads "(static)".
	/// </summary>
	public static bool ObjectIsNull(
			string checker,
			object testingObject,
			string testingObjectType, string testingObjectName,
			MonoBehaviour componentToDisable = null) {
		if (SystemObjectIsNull_workaround(testingObject)) {
			ObjectIsNull_work(checker, testingObjectType, testingObjectName, componentToDisable);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Tests only the array reference itself, so null elements inside a non-null array are not
	/// reported.
	/// </summary>
	public static bool ObjectsIsNull(
			MonoBehaviour checker,
			object[] testingObjects,
			string testingObjectType, string testingObjectName,
			MonoBehaviour componentToDisable = null) {
		if (testingObjects == null) {
			ObjectIsNull_work(checker, testingObjectType, testingObjectName, componentToDisable);
			return true;
		}

		return false;
	}

	public static bool ObjectsIsNull(
			string checker,
			object[] testingObjects,
			string testingObjectType, string testingObjectName,
			MonoBehaviour componentToDisable = null) {
		if (testingObjects == null) {
			ObjectIsNull_work(checker, testingObjectType, testingObjectName, componentToDisable);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Builds a message such as "'Car' &lt;CarController&gt;: &lt;Rigidbody&gt; 'body' is null!". A
	/// MonoBehaviour checker supplies its transform name and type name and also becomes the log
	/// context.
	/// </summary>
	private static void ObjectIsNull_work(
			object checker,
			string testingObjectTypeName, string testingObjectName,
			MonoBehaviour exactingComponent = null) {
		GameObject checkerGameObject = null;

		string messageString, objectName, objectTypeName;
		objectName = objectTypeName = "(null)";
		if (!SystemObjectIsNull_workaround(checker)) {
			if (checker is MonoBehaviour) {
				var checkerMonoBehaviour = checker as MonoBehaviour;
				objectName = checkerMonoBehaviour.transform.name;
				objectTypeName = checkerMonoBehaviour.GetType().Name;
				checkerGameObject = checkerMonoBehaviour.gameObject;
			}

			if (checker is string) {
				objectTypeName = checker as string;
				objectName = "(static)";
			}
		}

		messageString = string.Format("'{2}' <{3}>: <{0}> '{1}' is null!",
				                        testingObjectTypeName, testingObjectName, objectName, objectTypeName);

		// Disables the given component and adds a note to the message saying so.
		if (exactingComponent != null) {
			messageString += string.Format("\n" + "Component <{0}> on '{1}' has been automatically switched off due this",
			                               exactingComponent.GetType().Name, exactingComponent.name);
			exactingComponent.enabled = false;
		}

		if (checkerGameObject != null) {
			LogError(checkerGameObject, messageString);
		}
		else {
			LogError(messageString);
		}
	}

	#endregion

	/// <summary>
	/// http://forum.unity3d.com/threads/118615-Check-if-a-variable-is-null-(Repost)?p=1595690&viewfull=1#post1595690
	/// </summary>
	private static bool SystemObjectIsNull_workaround(object obj) {
		// Unity overloads == on UnityEngine.Object so that destroyed objects equal null, but that
		// operator is not used when the reference is typed as object. Casting first makes
		// destroyed objects count as null too.
		return (obj is UnityEngine.Object && ((UnityEngine.Object)obj) == null) || (obj == null);
	}
}
