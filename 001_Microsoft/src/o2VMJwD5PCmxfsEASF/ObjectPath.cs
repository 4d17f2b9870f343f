/*
 * Parses a backslash-separated object path into its first and last segments, strips square
 * brackets and optionally splits off a member part. It can also build shorter paths by dropping
 * the first or last segment. The constructor splits once, records the segment count, then parses
 * the head before the tail. WithoutHead and WithoutTail rebuild a string and construct a new
 * ObjectPath, so every result is parsed and checked again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
namespace o2VMJwD5PCmxfsEASF {
[LicenseProvider(typeof(global::ProductLicenseProvider))]
internal class ObjectPath {
private readonly char[] pathSeparators;
private readonly char[] memberSeparators;
private readonly char[] bracketChars;
private string headSegment;
private string tailSegment;
private string fullPath;
public string FullPath {
[MethodImpl(MethodImplOptions.NoInlining)]
get {
return this.fullPath;
}
[MethodImpl(MethodImplOptions.NoInlining)]
private set {
this.fullPath = value;
}
}
public string HeadSegment {
[MethodImpl(MethodImplOptions.NoInlining)]
get {
return this.headSegment;
}
}
public string TailSegment {
[MethodImpl(MethodImplOptions.NoInlining)]
get {
return this.tailSegment;
}
}
private string firstMember;
public string FirstMember {
[MethodImpl(MethodImplOptions.NoInlining)]
get {
return this.firstMember;
}
[MethodImpl(MethodImplOptions.NoInlining)]
private set {
this.firstMember = value;
}
}
private int segmentCount;
private int SegmentCount {
[MethodImpl(MethodImplOptions.NoInlining)]
get {
return this.segmentCount;
}
[MethodImpl(MethodImplOptions.NoInlining)]
set {
this.segmentCount = value;
}
}
/// <summary>
/// This is true when the constructor found two or more non-empty segments; WithoutHead and
/// WithoutTail require it.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public bool HasMultipleSegments()
{
return this.SegmentCount > 1;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ObjectPath(string path)
{
this.pathSeparators = new char[] { '\\' };
this.memberSeparators = new char[] { '.' };
this.bracketChars = new char[] { '[', ']' };
this.FullPath = path;
// RemoveEmptyEntries drops empty pieces, so \A\\B\ yields only A and B, and a path made only of
// backslashes yields nothing and is rejected below.
string[] segments = this.FullPath.Split(this.pathSeparators, StringSplitOptions.RemoveEmptyEntries);
if (segments.Length == 0) {
throw new ArgumentException(global::MessageTable.GetString(4670));
}
this.SegmentCount = segments.Length;
// The head is parsed before the tail, so when both carry a member part, or the path has one
// segment, FirstMember ends up with the tail's value.
this.ParseHead(segments);
this.ParseTail(segments);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ObjectPath WithoutHead()
{
if (!this.HasMultipleSegments()) {
throw new InvalidOperationException(global::MessageTable.GetString(4754));
}
// FullPath is split again because segments are not stored; for segments A, B and C, the rebuilt
// path holds B and C, each prefixed with message entry 4868.
List<string> segments = this.FullPath.Split(this.pathSeparators, StringSplitOptions.RemoveEmptyEntries).ToList();
segments.RemoveAt(0);
StringBuilder builder = new StringBuilder();
foreach (string segment in segments) {
builder.Append(global::MessageTable.GetString(4868)).Append(segment);
}
// The new instance runs all parsing again, so it gets its own head, tail and segment count.
return new ObjectPath(builder.ToString());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ObjectPath WithoutTail()
{
if (!this.HasMultipleSegments()) {
throw new InvalidOperationException(global::MessageTable.GetString(4754));
}
List<string> segments = this.FullPath.Split(this.pathSeparators, StringSplitOptions.RemoveEmptyEntries).ToList();
segments.RemoveAt(segments.Count - 1);
StringBuilder builder = new StringBuilder();
foreach (string segment in segments) {
builder.Append(global::MessageTable.GetString(4868)).Append(segment);
}
return new ObjectPath(builder.ToString());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ValidateNotEmpty(string value)
{
if (object.ReferenceEquals(value, null)) {
throw new ArgumentNullException(global::MessageTable.GetString(4874));
}
// Only the exact empty string is rejected here, so whitespace-only values pass.
if (value.Equals(string.Empty)) {
throw new ArgumentException(global::MessageTable.GetString(4886));
}
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static string WrapInBrackets(string value)
{
// Null or empty input returns null rather than a bare pair of delimiters.
if (string.IsNullOrEmpty(value)) {
return null;
}
return global::MessageTable.GetString(4958) + value + global::MessageTable.GetString(4966);
}
[MethodImpl(MethodImplOptions.NoInlining)]
private void ParseHead(string[] segments)
{
string segment = segments[0];
if (segment.Contains(global::MessageTable.GetString(4972))) {
string[] parts = segment.Split(this.memberSeparators, StringSplitOptions.RemoveEmptyEntries);
// Once split, exactly two non-empty pieces are required: a.b.c gives three and a. gives one, and
// both throw.
if (parts.Length != 2) {
throw new InvalidOperationException(global::MessageTable.GetString(4670));
}
// Trim removes any run of [ and ] at either end, so [Pkg] becomes Pkg.
this.headSegment = parts[0].Trim(this.bracketChars);
this.FirstMember = parts[1].Trim(this.bracketChars);
}
else {
this.headSegment = segment.Trim(this.bracketChars);
}
}
[MethodImpl(MethodImplOptions.NoInlining)]
private void ParseTail(string[] segments)
{
// For a one-segment path, this is the same segment ParseHead read.
string segment = segments[segments.Length - 1];
if (segment.Contains(global::MessageTable.GetString(4972))) {
string[] parts = segment.Split(this.memberSeparators, StringSplitOptions.RemoveEmptyEntries);
if (parts.Length != 2) {
throw new InvalidOperationException(global::MessageTable.GetString(4670));
}
this.tailSegment = parts[0].Trim(this.bracketChars);
this.FirstMember = parts[1].Trim(this.bracketChars);
}
else {
this.tailSegment = segment.Trim(this.bracketChars);
}
}
[MethodImpl(MethodImplOptions.NoInlining)]
static ObjectPath() {
global::System.ComponentModel.LicenseManager.Validate(typeof(ObjectPath));
}
}
}
