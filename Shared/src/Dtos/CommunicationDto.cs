/*
 * Immutable record with two nullable flags, where null stays distinct from false, plus an NCPTYPE.
 */
using Shared.Enums;

namespace Shared.Dtos;

public record CommunicationDto(bool?CommunicationEstablished, bool? CommunicationAlive, NCPTYPE NcpType);
