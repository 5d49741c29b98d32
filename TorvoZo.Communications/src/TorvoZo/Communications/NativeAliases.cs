// The native core is reached under two names in the wrappers (SDSP and DRATEVIK): both are one library.
global using DRATEVIK = SDSP;
