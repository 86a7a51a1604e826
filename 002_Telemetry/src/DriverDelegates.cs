/*
 * Callback signatures for passing on satellites, sentences, raw bytes and pulse settings, plus a
 * GPS-to-XYZ position converter.
 */
namespace Telemetry {
  public delegate void SatelliteReceived(SatelliteEntry sat);
  public delegate bool TryConvertPosition(GeoPoint posGPS, out PosXyz posXYZ);
  public delegate void SentenceReceived(string sentence);
  public delegate void Rtcm1021Received(PulseSettings rtcm1021);
  public delegate void DataReceived(byte[] data);
}
