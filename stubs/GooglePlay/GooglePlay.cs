// Stand-in for the Google Play games plugin (sign-in, leaderboards, real-time rooms): services, not rebuilt. It keeps
// their state here and prints what it is asked to do; the start plays the network and the rival's side.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CEvent {
	public string name;
	public object data;
}

public class EventDispatcher {
	readonly List<(string name, Delegate handler)> listeners = new List<(string, Delegate)>();

	public void addEventListener(string eventName, Action handler) => listeners.Add((eventName, handler));
	public void addEventListener(string eventName, Action<CEvent> handler) => listeners.Add((eventName, handler));

	// Listeners of a scene that has been unloaded hear nothing.
	public void dispatch(string eventName, object data = null) {
		foreach (var (name, handler) in listeners.ToArray())
			if (name == eventName && !(handler.Target is Component c && !Engine.Objects.Contains(c.gameObject))) {
				if (handler is Action a) a();
				else ((Action<CEvent>)handler)(new CEvent { name = eventName, data = data });
			}
	}
}

// One instance a run, kept across level loads.
public class SA_Singleton<T> : EventDispatcher where T : SA_Singleton<T>, new() {
	static T current;
	internal int generation;

	public static T instance {
		get {
			if (current == null || current.generation != Engine.Generation) current = new T { generation = Engine.Generation };
			return current;
		}
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }
public enum GP_ConnectionResultCode { SUCCESS, NETWORK_ERROR }

public class GooglePlayConnectionResult {
	public GP_ConnectionResultCode code;
}

public static class SA_StatusBar {
	static string shown;

	public static string text {
		get => shown;
		set { shown = value; Engine.Log("status bar: " + value); }
	}
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	GPConnectionState connection = GPConnectionState.STATE_DISCONNECTED;
	public bool networkReachable = true;

	public static GPConnectionState state => instance.connection;

	public void connect() {
		if (networkReachable) {
			connection = GPConnectionState.STATE_CONNECTED;
			Engine.Log("Google Play: signed in");
			dispatch("player_connected");
		}
		else Engine.Log("Google Play: sign-in failed, no network");
		dispatch("connection_result_received", new GooglePlayConnectionResult {
			code = networkReachable ? GP_ConnectionResultCode.SUCCESS : GP_ConnectionResultCode.NETWORK_ERROR });
	}

	public void SetNetwork(bool reachable) {
		networkReachable = reachable;
		Engine.Log("network " + (reachable ? "reachable" : "unreachable"));
		if (!reachable && connection == GPConnectionState.STATE_CONNECTED) {
			connection = GPConnectionState.STATE_DISCONNECTED;
			dispatch("player_disconnected");
		}
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public readonly Dictionary<string, List<int>> scores = new Dictionary<string, List<int>>();

	public void submitScoreById(string leaderboardId, int score) {
		if (!scores.TryGetValue(leaderboardId, out var list)) scores[leaderboardId] = list = new List<int>();
		list.Add(score);
		Engine.Log($"score {score} submitted to {leaderboardId}");
	}

	public void showLeaderBoardsUI() =>
		Engine.Log("leaderboards shown: " + (scores.Count == 0 ? "no scores" : string.Join("; ", scores.Select(p => p.Key + " " + string.Join(", ", p.Value)))));
}

public enum GP_RTM_RoomStatus { ROOM_STATUS_INACTIVE, ROOM_STATUS_ACTIVE }
public enum GP_RTM_ParticipantStatus { STATUS_JOINED, STATUS_LEFT }
public enum GP_RTM_PackageType { RELIABLE, UNRELIABLE }

public class GP_RTM_Participant {
	public GP_RTM_ParticipantStatus status;
}

public class GP_RTM_Room {
	public GP_RTM_RoomStatus status;
	public List<GP_RTM_Participant> partisipants = new List<GP_RTM_Participant>();
}

public class GP_RTM_Network_Package {
	public byte[] buffer;
}

// An invitation sent or accepted opens a room of two at once; the rival's packets and leaving come from the start.
public class GooglePlayRTM : SA_Singleton<GooglePlayRTM> {
	public GP_RTM_Room currentRoom = new GP_RTM_Room();
	public int sent;
	public byte[] lastSent;

	public void FindMatch(int minPlayers, int maxPlayers, int variant) => Open("match found");
	public void OpenInvitationBoxUI(int minPlayers, int maxPlayers) => Open("invitation sent and accepted");
	public void OpenInvitationInBoxUI() => Open("invitation accepted from the inbox");

	void Open(string how) {
		currentRoom = new GP_RTM_Room { status = GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE };
		currentRoom.partisipants.Add(new GP_RTM_Participant());
		currentRoom.partisipants.Add(new GP_RTM_Participant());
		Engine.Log("room opened: " + how);
	}

	public void LeaveRoom() {
		if (currentRoom.partisipants.Count > 0) Engine.Log("room left");
		currentRoom = new GP_RTM_Room();
	}

	/// <summary>
	/// Nothing leaves the process: an active room counts the packet and keeps the last one for the
	/// start's show, where the plugin sends it to the other participants.
	/// </summary>
	public void SendDataToAll(byte[] data, GP_RTM_PackageType type) {
		if (currentRoom.status != GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE) return;
		sent++;
		lastSent = data;
	}

	public bool Receive(byte[] data) {
		if (currentRoom.status != GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE) return false;
		dispatch("data_recieved", new GP_RTM_Network_Package { buffer = data });
		return true;
	}

	public void RivalLeaves() {
		foreach (var p in currentRoom.partisipants.Skip(1)) p.status = GP_RTM_ParticipantStatus.STATUS_LEFT;
		Engine.Log("the rival left the room");
	}
}
