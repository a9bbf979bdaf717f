/// <summary>
/// Revival kinds; its one value, WatchingVideo, matches the revive dialog's video ad.
/// </summary>
public enum TypeOfRevival{ WatchingVideo}
