/*
 * Declares integer-backed enums for the native plugin wrappers: dialog results, months, camera
 * options, ad banner sizes, licensing results, activity result codes, and game service values for
 * connection, matches, leaderboards, achievements, requests, invitations, saved state, quests,
 * real-time messages and log levels. Members without explicit values count up from 0, so their
 * order is their numeric value. Reordering or inserting a member changes what a stored or native
 * integer maps to.
 */
using UnityEngine;


//--------------------------------------
// ENUM
//--------------------------------------

public enum AndroidDialogResult{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

/// <summary>
/// JANUARY is 0 and DECEMBER 11, so a 1-based month number such as 3 for March needs 1 subtracted
/// before casting to this enum.
/// </summary>
public enum AndroidMonth{
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}

public enum AndroidCameraImageFormat {
	JPG,
	PNG
}

public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}




/// <summary>
/// Numbering starts at 1, so default(GADBannerSize), which is 0, matches no named size.
/// </summary>
public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution {
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3	
}


public enum AN_PlusBtnSize {
		SIZE_SMALL,
		SIZE_MEDIUM, 
		SIZE_TALL,
		SIZE_STANDARD
}

public enum AN_PlusBtnAnnotation {
		ANNOTATION_NONE,
		ANNOTATION_BUBBLE,
		ANNOTATION_INLINE
}

public enum AN_LicenseRequestResult {
		RESULT_LICENSED,
		RESULT_RETRY,
		RESULT_NOT_LICENSED,
		ERROR_CHECK_IN_PROGRESS,
		ERROR_INVALID_PACKAGE_NAME,
		ERROR_INVALID_PUBLIC_KEY,
		ERROR_MISSING_PERMISSION,
		ERROR_NON_MATCHING_UID,
		ERROR_NOT_MARKET_MANAGED,
		ERROR_UNKNOWN
}

/// <summary>
/// RESULT_OK is -1 and RESULT_CANCELED is 0, so a raw result code casts straight to a member; codes
/// above 1 have no named member.
/// </summary>
public enum AdroidActivityResultCodes{
	RESULT_OK 		= -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
}



//--------------------------------------
//  GENERAL
//--------------------------------------
public enum GPConnectionState {
		STATE_UNCONFIGURED = 0,
		STATE_DISCONNECTED = 1,
		STATE_CONNECTING = 2,
		STATE_CONNECTED = 3
}

/// <summary>
/// The first three values equal those of AdroidActivityResultCodes, so an integer code casts into
/// either enum; only this one names the codes from 10001 to 10008.
/// </summary>
public enum GP_GamesActivityResultCodes {
		RESULT_OK = -1,
		RESULT_CANCELED = 0,
		RESULT_FIRST_USER = 1,
		RESULT_RECONNECT_REQUIRED = 10001,
		RESULT_SIGN_IN_FAILED = 10002,
		RESULT_LICENSE_FAILED = 10003,
		RESULT_APP_MISCONFIGURED = 10004,
		RESULT_LEFT_ROOM = 10005,
		RESULT_NETWORK_FAILURE = 10006,
		RESULT_SEND_REQUEST_FAILED = 10007,
		RESULT_INVALID_ROOM = 10008
}


public enum GK_MatchType {
		TurnBased = 0,
		RealTime = 1
}

public enum GK_TurnBasedMatchStatus {
		Unknown = 0,
		Open = 1,
		Ended = 2,
		Matching = 3
}

public enum GK_TurnBasedMatchOutcome {
		None = 0,
		Quit = 1,
		Won = 2,
		Lost = 3,
		Tied = 4,
		TimeExpired = 5,
		First = 6,
		Second = 7,
		Third = 8,
		Fourth = 9
}

public enum GK_TurnBasedParticipantStatus {
		Unknown = 0,
		Invited = 1,
		Declined = 2,
		Matching = 3,
		Active = 4,
		Done = 5	
}

public enum GK_InviteRecipientResponse {
		Accepted = 0,
		Declined = 1,
		Failed = 2,
		Incompatible = 3,
		UnableToConnect = 4,
		NoAnswer = 5
}

public enum GK_PlayerConnectionState {
	Unknown = 0,
	Connected = 1,
	Disconnected = 2
}

public enum GK_PhotoSize{
	GKPhotoSizeSmall  = 0,
	GKPhotoSizeNormal = 1
}

public enum GK_MatchSendDataMode {
	RELIABLE = 0,
	UNRELIABLE = 1
}


//--------------------------------------
//  LEADER BOARDS
//--------------------------------------

public enum GPBoardTimeSpan  {
		TODAY = 0,
		WEEK  = 1,
		ALL_TIME = 2
}

/// <summary>
/// Uses the same numbering as GPBoardTimeSpan, so casting between the two through int keeps the
/// meaning, e.g. WEEK (1) stays WEEK.
/// </summary>
public enum GK_TimeSpan  {
		TODAY = 0,
		WEEK  = 1,
		ALL_TIME = 2
}

public enum GPCollectionType {
		GLOBAL = 0,
		FRIENDS = 1
}

/// <summary>
/// FRIENDS and GLOBAL are numbered the other way round from GPCollectionType, so an int cast
/// between the two swaps them: GPCollectionType.GLOBAL (0) becomes GK_CollectionType.FRIENDS.
/// </summary>
public enum GK_CollectionType {
		FRIENDS = 0,
		GLOBAL = 1
}






//--------------------------------------
//  ACHIEVEMENTS
//--------------------------------------

public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}


public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

//--------------------------------------
//  GAME REQUESTS
//--------------------------------------


public enum GPGameRequestType {
		TYPE_GIFT = 1,
		TYPE_WISH = 2
}

//--------------------------------------
//  INVITATIONS
//--------------------------------------
public enum GP_InvitationType {
		INVITATION_TYPE_REAL_TIME = 0,
		INVITATION_TYPE_TURN_BASED = 1
}


/// <summary>
/// Values are not contiguous: 8 to 13 and 16 to 1999 have no member, and the write and key errors
/// sit at 2000 to 2003, so casting an arbitrary code can yield an unnamed value.
/// </summary>
public enum GP_AppStateStatusCodes {
		STATUS_OK = 0,
		STATUS_INTERNAL_ERROR = 1,
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,
		STATUS_NETWORK_ERROR_STALE_DATA = 3,
		STATUS_NETWORK_ERROR_NO_DATA = 4,
		STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
		STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
		STATUS_DEVELOPER_ERROR = 7,
		STATUS_INTERRUPTED = 14,
		STATUS_TIMEOUT = 15,
		STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
		STATUS_WRITE_SIZE_EXCEEDED = 2001,
		STATUS_STATE_KEY_NOT_FOUND = 2002,
		STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003

}

//--------------------------------------
//  QUESTS
//--------------------------------------

public enum GP_QuestState {
		STATE_UPCOMING = 1,
		STATE_OPEN = 2,
		STATE_ACCEPTED = 3,
		STATE_COMPLETED = 4,
		STATE_EXPIRED = 5,
		STATE_FAILED = 6
}

/// <summary>
/// SELECT_UPCOMING to SELECT_FAILED share the numbers of the matching GP_QuestState members (4 is
/// COMPLETED in both), while 101 and 102 match no single quest state.
/// </summary>
public enum GP_QuestsSelect {
		SELECT_UPCOMING = 1,
		SELECT_OPEN = 2,
		SELECT_ACCEPTED = 3,
		SELECT_COMPLETED = 4,
		SELECT_EXPIRED = 5,
		SELECT_FAILED = 6,
		SELECT_COMPLETED_UNCLAIMED = 101,
		SELECT_ENDING_SOON = 102
}

public enum GP_QuestSortOrder {
		SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
		SORT_ORDER_ENDING_SOON_FIRST = 1
}

//--------------------------------------
//  REALTIME
//--------------------------------------

public enum GP_RTM_PackageType {
	RELIABLE = 0,
	UNRELIABLE = 1
}

//--------------------------------------
//  DEVELOPER'S CONSOLE
//--------------------------------------

public enum GPLogLevel {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}

public enum GP_RTM_MessageType {
		Reliable = 0,
		Unreliable = 1
}
