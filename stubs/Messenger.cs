// Small replacement for the messaging script: a broadcast reaches every listener of its name.
using System;
using System.Collections.Generic;

public static class Messenger {

	static Dictionary<string, Action>	listeners	=	new Dictionary<string, Action>();

	public static void AddListener(string name, Action handler) {
		Action value;
		listeners.TryGetValue(name, out value);
		listeners[name] = value + handler;
	}

	public static void RemoveListener(string name, Action handler) {
		Action value;
		if (listeners.TryGetValue(name, out value)) listeners[name] = value - handler;
	}

	public static void Broadcast(string name) {
		Action value;
		if (listeners.TryGetValue(name, out value) && value != null) value();
	}

}

public static class Messenger<T> {

	static Dictionary<string, Action<T>>	listeners	=	new Dictionary<string, Action<T>>();

	public static void AddListener(string name, Action<T> handler) {
		Action<T> value;
		listeners.TryGetValue(name, out value);
		listeners[name] = value + handler;
	}

	public static void RemoveListener(string name, Action<T> handler) {
		Action<T> value;
		if (listeners.TryGetValue(name, out value)) listeners[name] = value - handler;
	}

	public static void Broadcast(string name, T arg) {
		Action<T> value;
		if (listeners.TryGetValue(name, out value) && value != null) value(arg);
	}

}
